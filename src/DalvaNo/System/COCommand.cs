/*
 * Wraps an action and its reverse as delegates, with a flag that tells the command processor
 * whether the command enters the undo history. A composite command runs a list of commands forward
 * and undoes them backward.
 */
using System;
using System.Collections.Generic;

namespace DalvaNo.System
{
    public class COCommand
    {
        public string CommandName { get; set; }
        public Action DoProcess { get; set; }
        public Action UndoProcess { get; set; }
        public bool CanUndo { get; set; }

        public COCommand(bool canUndo, string commandName)
        {
            this.CanUndo = canUndo;
            this.CommandName = commandName;
            // Both actions start unset, and Do and Undo do nothing until a caller assigns them.
            this.DoProcess = this.UndoProcess = null;
        }

        public virtual void Do()
        {
            if (this.DoProcess != null)
            {
                this.DoProcess();
            }
        }
        public virtual void Undo()
        {
            if ( this.UndoProcess != null )
            {
		        this.UndoProcess();
            }
        }
    }

    public class COMultiCommands : COCommand
    {
	    public List<COCommand> Commands { get { return commands; } }
	    public List<COCommand> commands = new List<COCommand>();


        public COMultiCommands() : base( true, "MultiCommands" )
	    {
		    // Starts as not undoable. COCommandProcessor sets CanUndo when any added child is
		    // undoable, so a batch of only non-undoable commands stays out of the history.
		    CanUndo = false;
        }

        public override void Do()
        {
		    foreach(COCommand command in commands)
		    {
			    command.Do();
		    }
        }
        public override void Undo()
        {
            // Reverse order restores state step by step: the command that ran last is undone
            // first.
            for(int i = commands.Count-1; i >= 0; i--)
            {
                commands[i].Undo();
            }
        }
    }
}
