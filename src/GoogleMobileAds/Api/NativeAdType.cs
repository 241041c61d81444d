/*
 * Native ad formats; CustomTemplate, valued 0, is the only member.
 */
namespace GoogleMobileAds.Api
{
	public enum NativeAdType
	{
		CustomTemplate = 0,
	}
}
