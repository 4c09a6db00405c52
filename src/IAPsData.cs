/// <summary>
/// A hard currency pack as the shop lists it, with the price the store gave for its product.
/// </summary>
public struct IAPsData {
    public int Id { get; set; }
    public string Name { get; set; }
    public string Image { get; set; }
    public int Amount { get; set; }
    public string Price { get; set; }
    public string ProductId { get; set; }
}
