/*
 * Thrown by PersistenceManager when creating or loading while a project is open.
 */
using System;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement
{
    public class ProjectAlreadyOpenException : Exception
    {
        public ProjectAlreadyOpenException(){}
    }
}
