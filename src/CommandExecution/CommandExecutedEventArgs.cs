/*
 * Event data for a command that has just run: the command, its UI state and whether updates were
 * locked, all set by the constructor and read-only afterwards.
 */
using System;
using DevExpress.Utils.Commands;

namespace CommandExecution
{
    public class CommandExecutedEventArgs : EventArgs
    {
        public CommandExecutedEventArgs(Command command, ICommandUIState state, bool isUpdateLocked)
        {
            Command = command;
            State = state;
            IsUpdateLocked = isUpdateLocked;
        }

        public Command Command { get; private set; }

        public ICommandUIState State { get; private set; }

        public bool IsUpdateLocked { get; private set; }
    }
}
