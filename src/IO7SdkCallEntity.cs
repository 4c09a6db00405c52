public interface IO7SdkCallEntity {
    /// <summary>
    /// Flag component: true marks the entity with ValvaTorCall.
    /// </summary>
    bool isValvaTorCall { get; set; }
}
