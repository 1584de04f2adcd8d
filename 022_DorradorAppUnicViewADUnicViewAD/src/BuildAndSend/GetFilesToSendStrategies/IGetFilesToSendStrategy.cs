/*
 * Contract for choosing the file paths to send from an output folder, a project, its tree window
 * and an image-quality flag.
 */
using System.Collections.Generic;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectTree;

namespace Dorrador.App.UnicView.AD.UnicViewAD.BuildAndSend.GetFilesToSendStrategies
{
    public interface IGetFilesToSendStrategy
    {
        List<string> GetFilesToSend(string outputFolderPath, Project project, ProjectTreeWindow projectTreeWindow, bool highQualityImages);
    }
}
