/// <summary>
/// Flag contract: a settable bool marking whether an entity is destroyed.
/// </summary>
public interface IDestroyedEntity {
    bool isDestroyed { get; set; }
}
