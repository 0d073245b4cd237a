/*
 * Keeps a linear undo history. commands holds undoable commands in order, and currentPointer
 * counts how many of them are applied; entries before it can be undone, and entries from it onward
 * can be redone. Submit runs a command, trims the redo tail and appends the command, while Undo
 * and Redo move the pointer. Between BeginMultiCommands and EndMultiCommands, submissions run at
 * once and collect into one composite, which then becomes a single history entry. dirtyPoint
 * records the pointer at the last save, and each change ends by invoking the update callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DalvaNo.System
{
    public class COCommandProcessor
    {
        protected int currentPointer = 0;
        public Action UpdateCommandProcess { get; set; }
        public Action UpdateCommandProcessOnce { get; set; }

        public List<COCommand> Commands { get { return commands; } }
        protected List<COCommand> commands = new List<COCommand>();

        protected bool isMultiCommands = false;
        public bool IsMultiCommands { get { return isMultiCommands; } }
        protected COMultiCommands multiCommands = new COMultiCommands();
        public COMultiCommands MultiCommand { get { return multiCommands;  } }

        protected int dirtyPoint = 0;

        public COCommandProcessor()
        {
            this.UpdateCommandProcess = null;
            this.UpdateCommandProcessOnce = null;
        }

        public void Submit(COCommand command)
        {
            // マルチコマンドの場合
            if (isMultiCommands)
            {
                // Inside a batch, the command runs immediately and joins the composite instead of
                // the history; one undoable child makes the whole batch undoable.
                multiCommands.commands.Add(command);
                if (command.CanUndo)
                {
                    multiCommands.CanUndo = true;
                }
                command.Do();
                return;
            }

            // 範囲内か
            if (currentPointer < 0 || currentPointer > commands.Count)
            {
                return;
            }

            // A non-undoable command is run but not recorded, and the pointer and the redo tail
            // stay as they were.
            if (command.CanUndo)
            {
                if (currentPointer < commands.Count)
                {
                    // A new undoable command discards everything that was undone: with [A,B,C] and
                    // the pointer at 1, B and C are removed, the new command is appended, and the
                    // pointer becomes 2.
                    commands.RemoveRange(currentPointer, commands.Count - currentPointer);
                    if (dirtyPoint > currentPointer)
                    {
                        // If the saved point lay in the discarded tail it can never be reached
                        // again, so -1 makes IsModified report true until the next MarkDirty.
                        dirtyPoint = -1;
                    }
                }
                commands.Add(command);
                currentPointer++;
            }

            // マルチコマンド登録中のコマンドは実行済みなので再実行しない
            if (this.multiCommands.commands.Count <= 0)
            {
                // When EndMultiCommands submits the composite, its children have already run and
                // this list is not empty, so the composite is not run a second time.
                command.Do();
            }
            UpdateCommand();
        }

        public bool CanUndo()
        {
            return canUndoId() >= 0;
        }

        public bool CanRedo()
        {
            // Redo is possible while fewer commands are applied than are recorded.
            return (this.commands.Count > 0 && this.currentPointer < this.commands.Count);
        }

        public void Undo()
        {
            if (!this.CanUndo())
            {
                return;
            }
            int undoPoint = this.canUndoId();
            if (undoPoint < 0)
            {
                return;
            }

            // 範囲内か
            if (currentPointer < 0 || currentPointer > commands.Count)
            {
                return;
            }

            // Example: with [A,B,C] and the pointer at 3, C is undone and the pointer becomes 2,
            // so Redo will run C again.
            this.commands[undoPoint].Undo();
            this.currentPointer = undoPoint;
            this.UpdateCommand();
        }

        public void Redo()
        {
            if (!this.CanRedo())
            {
                return;
            }
            // 範囲内か
            if (currentPointer < 0 || currentPointer >= commands.Count)
            {
                return;
            }
            this.commands[this.currentPointer++].Do();
            this.UpdateCommand();
        }

        public void MarkDirty()
        {
            // Call after saving. IsModified compares the pointer against this value, so undoing or
            // redoing back to it counts as unmodified again.
            this.dirtyPoint = this.currentPointer;
        }

        // 最後に保存した地点から変更されているか?
        public bool IsModified()
        {
            // dirtyPointはファイルを保存前の状態、currentPointerは直前のコマンド実行状態
            return this.currentPointer != this.dirtyPoint;
        }

	    public void BeginMultiCommands()
	    {
		    this.isMultiCommands = true;
	    }

	    public void EndMultiCommands()
	    {
		    this.isMultiCommands = false;
		    // isMultiCommands is cleared first so Submit takes the normal path and records the
		    // composite; a fresh composite is then created so the next batch starts empty.
		    this.Submit(this.multiCommands);
            this.multiCommands = new COMultiCommands();
	    }

	    public void EndMultiCommandsAndUndoAll()
	    {
		    this.isMultiCommands = false;
		    // Abandons the batch: the children are undone from last to first and nothing is added
		    // to the history.
		    foreach(var command in this.multiCommands.commands.Reverse<COCommand>())
		    {
			    command.Undo();
		    }
            this.multiCommands = new COMultiCommands();
	    }

	    // コールバック処理を呼び出す
        public void UpdateCommand()
        {
            if (this.UpdateCommandProcessOnce != null)
            {
                this.UpdateCommandProcessOnce();
                // The one-shot callback is cleared after it runs, so it fires on the next update
                // only, while the regular callback runs on every update.
                this.UpdateCommandProcessOnce = null;
            }
            if (this.UpdateCommandProcess != null)
            {
                this.UpdateCommandProcess();
            }
        }

	    protected int canUndoId()
        {
	        //	現在のカレントが
            if (currentPointer < 0 || currentPointer > commands.Count)
            {
                return -1;
            }
            // Walks back from the entry just before the pointer and returns the first undoable
            // index, or -1 if there is none.
            int index = currentPointer;

	        //	最初のコマンドではなく、
	        while(index > 0)
	        {
		        //	カレントのコマンドを一つ前に戻し、
                index--;
		        //	そのUndoが可能なら、
		        if(commands[index].CanUndo)
		        {
			        //	そのカレントを戻り値とし、ここまでに実行したコマンドのアンドゥ
			        return index;
		        }
	        }
	        //	どこまでたどってもアンドゥできない
	        return -1;
        }
    }
}
