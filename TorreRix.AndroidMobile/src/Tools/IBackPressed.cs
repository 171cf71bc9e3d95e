/*
 * Lets a component handle the back press through its own OnBackPressed.
 */
namespace TorreRix.AndroidMobile.Tools
{
	internal interface IBackPressed
	{
		void OnBackPressed();
	}
}
