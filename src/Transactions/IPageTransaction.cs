/*
 * A contract for entering a page and then committing or rolling back.
 */
namespace Transactions
{
	#pragma warning disable

	internal interface IPageTransaction
	{
		void EnterPage();

		void Commit();

		void Rollback();
	}
}
