/*
 * Distinct activity request codes for camera, gallery, file picker, speech and doze.
 */
namespace TorreRix.AndroidMobile.Tools
{
	internal enum ActivityRequestModeEnum
	{
		Camera = 1888,
		Gallery = 1889,
		FilePicker = 1890,
		SpeechRequest = 1891,
		AndroidDozeMode = 1892
	}

}
