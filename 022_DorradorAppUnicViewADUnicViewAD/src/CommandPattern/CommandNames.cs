/*
 * Short string constants identifying command kinds, grouped as layout edits, stack actions,
 * clipboard and creation, z-order and property or resolution changes. Being const, each value is
 * compiled into every calling assembly, so changing one requires rebuilding those callers.
 */
#region


#endregion

namespace Dorrador.App.UnicView.AD.UnicViewAD.CommandPattern
{
    /// <summary>
    /// The command names are constants to save space in the undo and redo commands
    /// </summary>
    public static class CommandNames
    {
        /// <summary>
        /// All 28 values are lowercase and distinct from one another, so plain ordinal string
        /// comparison tells them apart.
        /// </summary>
        public const string Move = "move";
        public const string Resize = "resize";
        public const string Stretch = "stretch";
        public const string AlignLeft = "alignleft";
        public const string AlignHorizontal = "alignhorizontal";
        public const string AlignRight = "alignright";
        public const string AlignTop = "aligntop";
        public const string AlignVertical = "alignvertical";
        public const string AlignBottom = "alignbottom";
        public const string MakeSameWidth = "samewidth";
        public const string MakeSameHeight = "sameheight";
        public const string MakeSameSize = "samesize";
        public const string DistributeHorizontal = "distributehorizontal";
        public const string DistributeVertical = "distributevertical";
        public const string Undo = "undo";
        public const string Redo = "redo";
        public const string Repeat = "repeat";
        public const string Copy = "copy";
        public const string Paste = "paste";
        public const string Cut = "cut";
        public const string Remove = "remove";
        public const string Create = "create";
        public const string BringForward = "bringfoward";
        public const string BringToFront = "bringtofront";
        public const string SendBackward = "sendback";
        public const string SendToBack = "sendtoback";
        public const string ChangeProperty = "changeproperty";
        public const string ChangeResolution = "changeresolution";
    }
}
