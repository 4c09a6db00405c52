/// <summary>
/// Receives a readiness flag and a path string for the news button.
/// </summary>
public interface IO7SdkManualNewsButtonUpdateListener {
    void UpdateGridButton(bool isReady, string pathToManaulNewsButton);
}
