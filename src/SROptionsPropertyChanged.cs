/// <summary>
/// Delegate for property-change notifications carrying the sender and a property name string.
/// </summary>
public delegate void SROptionsPropertyChanged(object sender, string propertyName);
