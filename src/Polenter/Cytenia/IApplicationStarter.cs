/*
 * Contract for an object that starts the application from a start request naming what to open.
 */
using Polenter.Cytenia;
using Polenter.Cytenia.Starting;

namespace Polenter.Cytenia
{
    public interface IApplicationStarter
    {
        void Execute(StartingArgument argument);

    }
}
