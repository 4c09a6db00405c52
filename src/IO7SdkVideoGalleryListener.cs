/// <summary>
/// Receives whether the video gallery button can be shown.
/// </summary>
public interface IO7SdkVideoGalleryListener {
    void UpdateVideoGalleryButton(bool canShow);
}
