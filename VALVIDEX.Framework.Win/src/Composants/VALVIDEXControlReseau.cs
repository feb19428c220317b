/*
 * Fills a tree on Load with one child node per value of InfoNomMachine.DictionnaireIpV4, tagging
 * each node with a new InfoNomMachine built from that value. If MachineSelectionnee is set before
 * Load and equals a node's tag, that node is selected. Selecting a node copies its name and IP
 * into the read-only text boxes and into NomMachine and IpMachine, then raises
 * OnArbreSelectionChange. The root node has no Tag, so selecting it changes nothing and raises no
 * event.
 */
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Win.Outils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace VALVIDEX.Framework.Win.Composants
{
    /// <summary>
    /// Controle: Arbre des machines du reseaux
    /// </summary>
    public partial class VALVIDEXControlReseau : UserControl
    {
        #region Attribut

        private string _nomMachine;
        private string _ipMachine;
        private string _nomMachineSelectionnee;
        /// <summary>
        /// Read only inside the Load handler, so it must be set before the control loads to
        /// preselect a node.
        /// </summary>
        private InfoNomMachine _machineSelectionnee;

        #endregion

        #region Accesseurs/Mutateurs

        [Category("Information machine reseau")]
        [Browsable(true)]
        [Description("Récupère le nom de la machine sélectionnée")]
        public string NomMachine
        {
            get { return _nomMachine; }
            private set { _nomMachine = value; }
        }

        [Category("Information machine reseau")]
        [Browsable(true)]
        [Description("Récupère l'IP de la machine sélectionnée")]
        public string IpMachine
        {
            get { return _ipMachine; }
            private set { _ipMachine = value; }
        }
        public string NomMachineSelectionnee
        {
            get { return _nomMachineSelectionnee; }
            set { _nomMachineSelectionnee = value; }
        }
        public InfoNomMachine MachineSelectionnee
        {
            get { return _machineSelectionnee; }
            set { _machineSelectionnee = value; }
        }
        #endregion

        #region Evenement

        [Category("Configuration")]
        [Browsable(true)]
        [Description("Evènement associé au changement de sélection dans l'arbre")]
        public event AfterSelectEventHandler OnArbreSelectionChange = null;
        public delegate void AfterSelectEventHandler(object sender, EventArgs e);
        /// <summary>
        /// Raises OnArbreSelectionChange with this control as sender, and does nothing when no
        /// handler is attached.
        /// </summary>
        protected virtual void ArbreSelectionChange(EventArgs e)
        {
            if (OnArbreSelectionChange != null)
            {
                OnArbreSelectionChange(this, e);
            }
        }
        #endregion

        /// <summary>
        /// Contructeur
        /// </summary>
        public VALVIDEXControlReseau()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Evenement Load du controle, remplie l'arbre
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VALVIDEXControlReseau_Load(object sender, EventArgs e)
        {
            TreeNode rootnode = trwVoisinnageReseau.Nodes.Add("Voisinage réseau");
            rootnode.ImageIndex = 0;
            rootnode.SelectedImageIndex = 0;

            // nodeAExpand stays null when no tag matches, which leaves nothing selected; if
            // several tags match, the last one wins.
            TreeNode nodeAAjouter = null, nodeAExpand = null;
            foreach (KeyValuePair<string, string> machine in InfoNomMachine.DictionnaireIpV4)
            {
                nodeAAjouter = rootnode.Nodes.Add(machine.Value);
                // The tag is built from the dictionary value, not the key, and the match below
                // compares against this tag with InfoNomMachine.Equals.
                nodeAAjouter.Tag = new InfoNomMachine(machine.Value);
                nodeAAjouter.ImageIndex = 1;
                nodeAAjouter.SelectedImageIndex = 1;
                if (this.MachineSelectionnee != null && this.MachineSelectionnee.Equals(nodeAAjouter.Tag))
                {
                    nodeAExpand = nodeAAjouter;
                }
            }
            // Changing SelectedNode here raises AfterSelect, so the text boxes and fields are
            // filled for a preselected machine without user action.
            this.trwVoisinnageReseau.SelectedNode = nodeAExpand;
            rootnode.Expand();
        }

        private void trwVoisinnageReseau_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The root node's Tag is null, so the cast yields null and the block below is skipped.
            InfoNomMachine selectedNode = (InfoNomMachine)trwVoisinnageReseau.SelectedNode.Tag;
            if (selectedNode != null)
            {
                _nomMachine = this.tbxMachineSelectionnee.Text = selectedNode.NomMachine;
                if (selectedNode.Ip != null)
                {
                    _ipMachine = this.tbxIp.Text = selectedNode.Ip.ToString();
                }
                else
                {
                    // A machine without an IP leaves IpMachine as an empty string rather than
                    // null.
                    _ipMachine = string.Empty;
                }
                // The TreeViewEventArgs is forwarded as is, so handlers can cast e to reach the
                // selected node.
                if (OnArbreSelectionChange != null)
                {
                    OnArbreSelectionChange(this, e);
                }
            }
        }

    }
}
