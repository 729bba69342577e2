using System;
using System.Collections.Generic;
using VideoCleaner.Controllers;
using VideoCleaner.Utils;
using Windows.UI.Xaml.Controls.Primitives;

namespace VideoCleaner.Services
{
    /// <summary>
    /// Keeps the edits that can be undone, last first. Undo asks for confirmation in an UndoDialog;
    /// changes made while an edit is being undone are not recorded.
    /// </summary>
    public class UndoService
    {
        private readonly Stack<UndoItem> _undoItems = new Stack<UndoItem>();
        private Popup _popup;
        private bool _undoing;

        /// <summary>
        /// Records an edit: undoing it calls action with value (the value before the edit).
        /// </summary>
        public void AddUndo(Action<double> action, double value, string name = "audio")
        {
            if (_undoing)
            {
                return;
            }

            _undoItems.Push(new UndoItem { Action = action, Value = value, Name = name });
        }

        /// <summary>
        /// Asks whether to undo the last edit.
        /// </summary>
        public void Undo()
        {
            if (_undoItems.Count == 0)
            {
                return;
            }

            var item = _undoItems.Peek();
            var content = new UndoDialog();
            content.UpdateText(item.Name, item.Value);

            content.UndoTapped += (sender, args) =>
            {
                HidePopup();
                UndoLast();
            };

            content.CancelTapped += (sender, args) => HidePopup();

            _popup = PopupUtils.CreatePopup(content);
        }

        /// <summary>
        /// Closes the undo dialog; true if it was open.
        /// </summary>
        public bool HidePopup()
        {
            if (_popup == null || !_popup.IsOpen)
            {
                return false;
            }

            _popup.IsOpen = false;
            return true;
        }

        internal void UndoLast()
        {
            if (_undoItems.Count == 0)
            {
                return;
            }

            var item = _undoItems.Pop();

            _undoing = true;
            try
            {
                item.Action(item.Value);
            }
            finally
            {
                _undoing = false;
            }
        }

        private class UndoItem
        {
            public Action<double> Action { get; set; }
            public double Value { get; set; }
            public string Name { get; set; }
        }
    }
}
