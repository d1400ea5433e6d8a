using System.Windows.Forms;
using Aspose.Email.Storage.Pst;

namespace RensaNix
{
    /// <summary>
    /// Ties a folder node of one of the trees to the mailbox folder it shows.
    /// </summary>
    public class clsFolderList
    {
        public TreeNode TreeNode { get; set; }
        public FolderInfo folderInfo { get; set; }
    }
}
