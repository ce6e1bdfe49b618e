/*
 * Declares a one-method contract for entering a tab.
 */
namespace Navigation
{
	#pragma warning disable

	internal interface ITabNavigator
	{
		void EnterTab();
	}
}
