/// <summary>
/// Receives a country code string to set on a button.
/// </summary>
public interface IO7SdkCountryCodeListener {
    void SetCountryCodeOnButton(string code);
}
