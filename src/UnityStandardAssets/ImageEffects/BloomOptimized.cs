/*
 * Bloom options: blend mode Screen or Add, and HDR mode Auto, On or Off.
 */
namespace UnityStandardAssets.ImageEffects
{
	public enum BloomScreenBlendMode
	{
		Screen = 0,
		Add = 1
	}

	public enum HDRBloomMode
	{
		Auto = 0,
		On = 1,
		Off = 2
	}
}
