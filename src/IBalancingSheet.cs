/// <summary>
/// Generic sheet contract adding sheet and worksheet names and a typed data array to
/// IBalancingSheet.
/// </summary>
public interface IBalancingSheet<T> : IBalancingSheet {
    string SheetName { get; set; }
    string WorksheetName { get; set; }
    T[] DataArray { get; set; }
}
