/*
 * Carries no message or data of its own; catchers tell it apart only by its type.
 */
using Dorrador.App.UnicView.AD.UnicViewAD.ExceptionHandler;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement {
	public class ProjectOpenInAnotherInstanceException : System.Exception {
		public ProjectOpenInAnotherInstanceException() { }
	}

}
