/*
 * Declares a disposable source of the SecondElapsed event.
 */
using System;

#pragma warning disable

namespace Polenter.Cytenia.Core
{
	public interface ITimer : IDisposable
	{
		event EventHandler SecondElapsed;
	}
}
