/*
 * Raises a CommandExecuted event each time a DevExpress command finishes, before the base
 * listener's own end-of-command handling runs.
 */
using System;
using DevExpress.Utils.Commands;
using DevExpress.Services.Implementation;

namespace CommandExecution
{
    internal class CommandExecutionListener : CommandExecutionListenerService
    {
        public event EventHandler<CommandExecutedEventArgs> CommandExecuted;

        public override void EndCommandExecution(Command command, ICommandUIState state)
        {
            OnCommandExecuted(new CommandExecutedEventArgs(command, state, IsUpdateLocked));
            base.EndCommandExecution(command, state);
        }

        void OnCommandExecuted(CommandExecutedEventArgs e)
        {
            // Copying the delegate to a local means a handler that unsubscribes on another thread
            // cannot turn the check into a null call.
            EventHandler<CommandExecutedEventArgs> handler = CommandExecuted;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
