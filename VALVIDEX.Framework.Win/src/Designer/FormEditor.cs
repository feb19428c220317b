/*
 * Lets a designer property be edited through a modal picker that returns a form name as a string.
 * EditValue finds the designer host, either from the service provider or, for a tree node, from
 * the hosting EditeurTreeView form, and resolves the root component's type to get its assembly.
 * That assembly is passed to a Chargeur created in a temporary AppDomain. Its ChoisirFormulaire
 * result replaces the value when non-empty, and the domain is then unloaded.
 */
using VALVIDEX.Framework.Win;
using System;
using System.Windows.Forms.Design;
using System.Reflection;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Policy;
using System.Security.Permissions;
using System.ComponentModel.Design;

namespace VALVIDEX.Framework.Win.Designer
{
    public class FormEditor : UITypeEditor
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Without the Windows Forms editor service nothing is shown and the incoming value is
            // returned unchanged.
            if ((IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService)) != null)
            {
                Assembly executableAssemblies = null;
                IDesignerHost host = (IDesignerHost)provider.GetService(typeof(IDesignerHost));
                if ((host == null) && (context.Instance is Composants.VALVIDEXTreeNode))
                {
                    host = ((EditeurTreeView)(context.Instance as Composants.VALVIDEXTreeNode).TreeView.FindForm()).HebergeurDuDesigner;   
                }
                if (host != null)
                {
                    string assemblyQualifiedName = host.RootComponentClassName;
                    System.Type type = System.Type.GetType(assemblyQualifiedName, false);
                    if (type == null)
                    {
                        // When the root class name cannot be resolved as given, it is retried with
                        // its namespace part used as the assembly name, e.g. "App.Forms.Main"
                        // becomes "App.Forms.Main, App.Forms".
                        assemblyQualifiedName = Assembly.CreateQualifiedName(assemblyQualifiedName.Substring(0, assemblyQualifiedName.LastIndexOf('.')), assemblyQualifiedName);
                        type = System.Type.GetType(assemblyQualifiedName, false);
                    }
                    // executableAssemblies stays null when no host or type is found, and is passed
                    // to ChoisirFormulaire as null.
                    if (type != null)
                    {
                        executableAssemblies = type.Assembly;
                    }
                }
                context.OnComponentChanged();

                // on fait ça dans un autre AppDomain pour que on puisse charger les assemblages
                // complets sans locker les fichiers
                // c'est pas parfait (les assemblages deja charges dans ce domaine ne peuvent etre dechargees, pas lockees en revanche)
                // mais c'est pas grave, ça nous permet deja de recharger les assemblages
                AppDomainSetup domaineAppel = new AppDomainSetup();
                domaineAppel.ApplicationBase = "x:\\";
                domaineAppel.PrivateBinPath = "x:\\";
                AppDomain domaineSAC = AppDomain.CreateDomain("ChargeFormulaire", null, domaineAppel);
                string result = ((Chargeur)domaineSAC.CreateInstanceFromAndUnwrap(typeof(Chargeur).Assembly.Location, typeof(Chargeur).FullName)).ChoisirFormulaire(executableAssemblies);               
                
                // A null or empty result keeps the previous value.
                if (!string.IsNullOrEmpty(result))
                {
                    value = result;
                }
                AppDomain.Unload(domaineSAC);
                context.OnComponentChanging();
            }
            return value;
        }
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Modal style makes the property grid show a button that calls EditValue.
            return UITypeEditorEditStyle.Modal;
        }
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return base.GetPaintValueSupported(context);
        }
        public override void PaintValue(PaintValueEventArgs e)
        {
            base.PaintValue(e);
        }
    }
};
