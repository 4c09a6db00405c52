// Plain stand-in of the VALVATOR ads SDK (written from the callers in src/): the video gallery; its videos come from the CDN, which answers empty, so it is never available.
namespace VALVATOR
{
    public class O7ADVideoGalleryAdManager
    {
        public bool IsVideoGalleryAvailable() => false;

        public void ShowVideoGallery(string url)
        {
            VALVATORRunner.Print("video gallery is empty");
        }
    }
}
