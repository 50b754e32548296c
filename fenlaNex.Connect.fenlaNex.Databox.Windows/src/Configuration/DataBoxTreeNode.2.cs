/*
 * Tree node holding one data box and its server, labelled with the box name and drawn with image
 * index 2. It starts checked when the box's settings are active, and stays unchecked when Settings
 * is null.
 */
using System;
using System.Windows.Forms;
using fenlaNex.Connect.fenlaNex.Databox.BL.Standalone.Configuration;

namespace fenlaNex.Connect.fenlaNex.Databox.Windows.Standalone.Configuration
{
    public class DataBoxTreeNode : TreeNode
    {
        public DataBoxInformation DataBox { get; private set; }
        public DataBoxServer Server { get; private set; }

        /// <summary>
        /// The ?. lets a null dataBox reach the ArgumentNullException below rather than failing on
        /// Name.
        /// </summary>
        public DataBoxTreeNode(DataBoxInformation dataBox, DataBoxServer server) :
            base(dataBox?.Name, 2, 2)
        {
            if (dataBox == null) { throw new ArgumentNullException("dataBox"); }
            if (server == null) { throw new ArgumentNullException("server"); }

            DataBox = dataBox;
            Server = server;
            Checked = dataBox.Settings?.Active ?? false;
        }
    }
}
