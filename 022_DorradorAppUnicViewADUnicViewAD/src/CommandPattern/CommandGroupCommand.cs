/*
 * Bundles several commands so they run and undo as one step under a single PicId.
 */
namespace Dorrador.App.UnicView.AD.UnicViewAD.CommandPattern
{
    [ExecutableCommand]
    [UndoableCommand]
    [RedoableCommand]
    class CommandGroupCommand : ICommand
    {
        /// <summary>
        /// The array passed in is stored as is, not copied, so later changes to it show up in
        /// Execute and Undo; a null array makes both throw.
        /// </summary>
        private readonly ICommand[] _commands;

        #region ICommand Properties

        public short PicId { get; set; }

        public void Execute()
        {
            foreach (var command in _commands)
            {
                command.Execute();
            }
        }

        public void Undo()
        {
            foreach (var command in _commands)
            {
                command.Undo();
            }
        }

        public string ToFriendlyString()
        {
            return "Group of Commands";
        }

        #endregion

        public CommandGroupCommand(ICommand[] commands, short picId)
        {
            PicId = picId;
            _commands = commands;
        }
    }
}
