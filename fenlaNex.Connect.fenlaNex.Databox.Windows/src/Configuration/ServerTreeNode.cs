using System;
using System.Windows.Forms;
using fenlaNex.Connect.fenlaNex.Databox.BL.Standalone.Configuration;

namespace fenlaNex.Connect.fenlaNex.Databox.Windows.Standalone.Configuration
{
    /// <summary>
    /// Root node of the configuration tree: one server. Its data boxes are added as
    /// <see cref="DataBoxTreeNode"/> children once they were fetched from the server.
    /// </summary>
    public class ServerTreeNode : TreeNode
    {
        public ServerTreeNode(DataBoxServer server)
            : base(server?.Name, ConfigurationForm.ImageIndex_Server, ConfigurationForm.ImageIndex_Server)
        {
            Server = server ?? throw new ArgumentNullException(nameof(server));
        }

        public DataBoxServer Server { get; private set; }
    }
}
