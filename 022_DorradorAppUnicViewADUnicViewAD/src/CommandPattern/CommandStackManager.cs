/*
 * Keeps an undo stack and a redo stack of ICommand objects. What goes onto each stack depends on
 * marker attributes on the command's class, and inherited attributes count. Executing, undoing,
 * redoing and repeating each move commands between the stacks and then raise both change events
 * with the description of each stack's new top entry. Before an undo, redo or repeat,
 * ScreenChanger is asked to switch to the command's PicId, so the change happens on the screen it
 * affects.
 */
using System;
using System.Collections;
using System.Linq;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectTree;

namespace Dorrador.App.UnicView.AD.UnicViewAD.CommandPattern
{
    public class CommandStackManager
    {
        private readonly Stack _undoCommandStack = new Stack();
        private readonly Stack _redoCommandStack = new Stack();
        public delegate void ChangeScreenDelegate(object sender, ScreenSelectedEventArgs eventArgs);

        public ChangeScreenDelegate ScreenChanger { get; set; }
        public event CommandStackChangedEventHandler UndoStackChanged;
        public event CommandStackChangedEventHandler RedoStackChanged;

        public CommandStackManager(ChangeScreenDelegate screenChanger)
        {
            ScreenChanger = screenChanger;
        }

        /// <summary>
        /// Returns false without running anything when the class lacks ExecutableCommand. Every
        /// executed command clears the redo stack, even one not marked undoable, so older redo
        /// entries can't be replayed after a new change.
        /// </summary>
        public bool ExecuteCommand(ICommand command)
        {
            if (!command.GetType().GetCustomAttributes(typeof(ExecutableCommandAttribute), true)
                .Cast<ExecutableCommandAttribute>().Any()) return false;

            command.Execute();

            if (command.GetType().GetCustomAttributes(typeof(UndoableCommandAttribute), true)
                .Cast<UndoableCommandAttribute>().Any())
            {
                _undoCommandStack.Push(command);
            }

            _redoCommandStack.Clear();

            RaiseCommandStackChangedEvents();

            return true;
        }

        /// <summary>
        /// An undone command goes onto the redo stack only if it carries RedoableCommand. Otherwise
        /// it is dropped after Undo.
        /// </summary>
        public bool UndoLastCommand()
        {
            if (_undoCommandStack.Count < 1) return false;

            var command = _undoCommandStack.Pop() as ICommand;

            if (command == null) return false;

            //if command is redo-able, put it on the redo
            if (command.GetType().GetCustomAttributes(typeof(RedoableCommandAttribute), true)
                .Cast<RedoableCommandAttribute>().Any())
            {
                _redoCommandStack.Push(command);
            }

            // The screen switch comes before Undo, so the restored state is applied on the screen
            // the command belongs to.
            ChangeScreen(command.PicId);
            command.Undo();

            RaiseCommandStackChangedEvents();

            return true;
        }

        public bool RedoLastCommand()
        {
            if (_redoCommandStack.Count < 1) return false;

            var command = _redoCommandStack.Pop() as ICommand;

            if (command == null) return false;

            //if redone command is undoable, push it onto the undo stack
            if (command.GetType().GetCustomAttributes(typeof(UndoableCommandAttribute), true)
                .Cast<UndoableCommandAttribute>().Any())
            {
                _undoCommandStack.Push(command);
            }

            ChangeScreen(command.PicId);
            command.Execute();

            RaiseCommandStackChangedEvents();

            return true;

        }

        /// <summary>
        /// The pop followed by a push only reads the top entry. For a repeatable command,
        /// ExecuteCommand runs that same instance again. It pushes the instance onto the undo stack
        /// a second time when it is undoable, and it clears the redo stack.
        /// </summary>
        public bool RepeatLastCommand()
        {
            if (_undoCommandStack.Count < 1) return false;

            var command = _undoCommandStack.Pop() as ICommand;

            if (command == null) return false;

            _undoCommandStack.Push(command);

            if (!command.GetType().GetCustomAttributes(typeof(RepeatableCommandAttribute), true)
                .Cast<RepeatableCommandAttribute>().Any()) return false;

            ChangeScreen(command.PicId);
            ExecuteCommand(command);

            RaiseCommandStackChangedEvents();

            return true;
        }

        private void RaiseCommandStackChangedEvents()
        {
            if (UndoStackChanged !=null)
                UndoStackChanged(this, new CommandStackChangedEventArgs(PeekUndoStack()));

            if (RedoStackChanged != null)
                RedoStackChanged(this, new CommandStackChangedEventArgs(PeekRedoStack()));
        }

        public string PeekUndoStack()
        {
            // Returns an empty string for an empty stack, for a top entry that isn't an ICommand,
            // or for a null friendly string.
            return _undoCommandStack.Count == 0 ? "" : (_undoCommandStack.Peek() as ICommand)?.ToFriendlyString() ?? "";
        }

        public string PeekRedoStack()
        {
            return _redoCommandStack.Count == 0 ? "" : (_redoCommandStack.Peek() as ICommand)?.ToFriendlyString() ?? "";
        }

        private void ChangeScreen(short picId)
        {
            // Does nothing when no ScreenChanger is set.
            ScreenChanger?.Invoke(this, new ScreenSelectedEventArgs(picId));
        }
    }
}
