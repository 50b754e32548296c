/*
 * A tree node for one data box that keeps the data box and its server for later lookup, showing
 * the data box name and starting checked when its settings are active.
 */
using System;
using System.Windows.Forms;
using fenlaNex.Connect.fenlaNex.Databox.BL.Standalone.Configuration;

namespace fenlaNex.Connect.fenlaNex.Databox.Windows.Standalone.Configuration
{
    public class
        DataBoxTreeNode : TreeNode
    {
        #region construction

        /// <summary>
        /// The base call uses dataBox?.Name because it runs before the null checks, so a null
        /// argument ends in ArgumentNullException. When Settings is missing, the node starts
        /// unchecked.
        /// </summary>
        public DataBoxTreeNode(DataBoxInformation dataBox, DataBoxServer server)
            : base(dataBox?.Name, ConfigurationForm.ImageIndex_DataBox, ConfigurationForm.ImageIndex_DataBox)
        {
            if (dataBox == null)
                throw new ArgumentNullException("dataBox");
            if (server == null)
                throw new ArgumentNullException("server");

            DataBox = dataBox;
            Server = server;
            Checked = dataBox.Settings?.Active ?? false;
        }
        #endregion

        #region properties

        public DataBoxInformation DataBox { get; private set; }

        public DataBoxServer Server { get; private set; }

        #endregion
    }
}
