/*
 * Banner ad plugin contract that adds show, hide and destroy to IIBase.
 */
namespace AppAdvisory.Ads {
        public interface IBanner : IIBase {
            void ShowBanner();
            void HideBanner();
            void DestroyBanner();
        }
    }
