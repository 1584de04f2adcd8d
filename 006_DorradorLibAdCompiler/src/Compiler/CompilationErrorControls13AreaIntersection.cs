/*
 * Error 13102 (ErrorCodes.AreaIntersection) carrying the intersecting picture ids, which
 * CreateMessage joins into the message text; the constructor must store the list before building
 * the message, since CreateMessage reads it.
 */
namespace Dorrador.Lib.AdCompiler.Compiler
{
    using HelperClasses;
    using System.Collections.Generic;
    using Controls;
    using System.Text;

    public class CompilationErrorControls13AreaIntersection : CompilationErrorControls13
    {
        public List<int> IntersectingPicIds { get; set; }

        #region Private Methods

        private string CreateMessage()
        {
            var message = new StringBuilder();

            message.Append(ErrorStrings._areaIntersectionsString1);
            message.Append(string.Join(", ", IntersectingPicIds));

            return message.ToString();
        }

        #endregion

        #region Constructor

        public CompilationErrorControls13AreaIntersection(List<int> intersectingPicIds)
        {
            ErrorCode = 13102;
            IntersectingPicIds = intersectingPicIds;
            // Ids [3, 7] give the prefix string plus "3, 7"; an empty list gives just the prefix,
            // and a null list makes string.Join throw.
            Message = CreateMessage();
        }

        #endregion
    }
}
