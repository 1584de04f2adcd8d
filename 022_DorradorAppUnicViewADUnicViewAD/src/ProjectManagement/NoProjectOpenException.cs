/*
 * Thrown by PersistenceManager when saving or backing up with no workspace open.
 */
using System;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement
{
    public class NoProjectOpenException : Exception
    {
        public NoProjectOpenException(){}
    }
}
