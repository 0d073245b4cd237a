/*
 * Holds a document's name and file path, its own command processor for undo history, and a
 * multicast observer delegate. UpdateAllViews passes a sender, an integer parameter and a hint to
 * every registered observer.
 */
using System;
using System.IO;

namespace DalvaNo.System
{
    public class CODocument
    {
        protected Action<object, int, object> updateViewProcess;

        public COCommandProcessor CommandProcessor { get; set; }

        public string DocumentName
        { 
            get { return documentName; }
            set { documentName = value; }
        }
        public virtual string DocumentFilePath
        { 
            get { return documentFilePath; } 
            // Setting the path also replaces the name with the file name minus its extension,
            // overwriting any name set earlier; setting the name leaves the path alone.
            set { documentFilePath = value; documentName=Path.GetFileNameWithoutExtension(value); } 
        }

        protected string documentName = string.Empty;
        protected string documentFilePath = string.Empty;

        public CODocument()
        {
            this.CommandProcessor = new COCommandProcessor();
        }

        public CODocument( CODocument doc )
        {
            this.CommandProcessor = new COCommandProcessor();
            // Delegates are immutable, so the copy starts with the same observers, and later
            // additions or removals on either document leave the other unaffected; the undo
            // history is not copied.
            this.updateViewProcess = doc.updateViewProcess;
        }

        public void AddUpdateObserver(Action<object, int, object> handler)
        {
            updateViewProcess += handler;
        }

        public void RemoveUpdateObserver(Action<object, int, object> handler)
        {
            // Removing a handler that was never added leaves the list unchanged. Removing the last
            // one sets it to null, which UpdateAllViews checks for.
            updateViewProcess -= handler;
        }

        public void UpdateAllViews(object sender, int param, object hint)
        {
            if (updateViewProcess != null)
            {
                updateViewProcess(sender, param, hint);
            }
        }
    }
}
