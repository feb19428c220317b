using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace HoteInterop
{
    /// <summary>
    /// Fait la part du programme hôte qui appelle les classes COM de VALVIDEX : trouve la classe par son ProgId
    /// ou son nom complet dans les assemblies de son répertoire, la crée, appelle la méthode par son nom avec les
    /// arguments de la ligne de commande (les paramètres out n'en prennent pas) et affiche ce qu'elle rend.
    /// Sans argument, lit une session sur l'entrée standard : un appel par ligne, comme sur la ligne de commande
    /// (les guillemets groupent un argument avec des espaces), une seule instance par classe pour toute la session.
    /// Usage : HoteInterop ProgIdOuNomComplet Methode [arguments...]
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            return args.Length == 0 ? Session() : Appeler(args, new Dictionary<Type, object>());
        }

        /// <summary>
        /// Appelle chaque ligne de l'entrée standard ; rend le plus grand code de retour des appels.
        /// </summary>
        private static int Session()
        {
            Dictionary<Type, object> vInstances = new Dictionary<Type, object>();
            int vCode = 0;
            string vLigne;
            while ((vLigne = Console.In.ReadLine()) != null)
            {
                string[] vArguments = Regex.Matches(vLigne, "\"([^\"]*)\"|\\S+").Cast<Match>().Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
                if (vArguments.Length > 0)
                    vCode = Math.Max(vCode, Appeler(vArguments, vInstances));
            }
            return vCode;
        }

        /// <summary>
        /// Appelle la méthode args[1] de la classe args[0] sur l'instance de la session, créée au premier appel.
        /// </summary>
        private static int Appeler(string[] args, Dictionary<Type, object> pInstances)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("Usage : HoteInterop ProgIdOuNomComplet Methode [arguments...], ou sans argument un appel par ligne sur l'entrée standard");
                return 2;
            }

            Type vType = TrouverClasse(args[0]);
            if (vType == null)
            {
                Console.Error.WriteLine("Classe introuvable : {0}", args[0]);
                return 1;
            }

            string[] vArguments = args.Skip(2).ToArray();
            MethodInfo vMethode = vType.GetMethods().FirstOrDefault(m => m.Name == args[1] && m.GetParameters().Count(p => !p.IsOut) == vArguments.Length);
            if (vMethode == null)
            {
                Console.Error.WriteLine("Méthode introuvable : {0}.{1} à {2} argument(s)", vType.FullName, args[1], vArguments.Length);
                return 1;
            }

            // Appel tardif : les chaînes sont converties au type de chaque paramètre.
            ParameterInfo[] vParametres = vMethode.GetParameters();
            object[] vValeurs = new object[vParametres.Length];
            int vIndex = 0;
            for (int i = 0; i < vParametres.Length; i++)
            {
                if (!vParametres[i].IsOut)
                {
                    Type vTypeParametre = vParametres[i].ParameterType.IsByRef ? vParametres[i].ParameterType.GetElementType() : vParametres[i].ParameterType;
                    vValeurs[i] = TypeDescriptor.GetConverter(vTypeParametre).ConvertFromInvariantString(vArguments[vIndex++]);
                }
            }

            object vInstance;
            if (!pInstances.TryGetValue(vType, out vInstance))
                pInstances[vType] = vInstance = Activator.CreateInstance(vType);
            object vResultat = vType.InvokeMember(vMethode.Name, BindingFlags.InvokeMethod, null, vInstance, vValeurs);

            Console.WriteLine(vResultat);
            for (int i = 0; i < vParametres.Length; i++)
            {
                if (vParametres[i].ParameterType.IsByRef)
                    Console.WriteLine("{0} = {1}", vParametres[i].Name, vValeurs[i]);
            }
            return 0;
        }

        /// <summary>
        /// Classe dont l'attribut [ProgId] ou le nom complet est celui donné, parmi les assemblies du répertoire.
        /// </summary>
        private static Type TrouverClasse(string pNom)
        {
            foreach (string vFichier in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
            {
                Type[] vTypes;
                try
                {
                    vTypes = Assembly.LoadFrom(vFichier).GetTypes();
                }
                catch (ReflectionTypeLoadException vEx)
                {
                    vTypes = vEx.Types.Where(t => t != null).ToArray();
                }
                catch (BadImageFormatException)
                {
                    continue;
                }

                foreach (Type vType in vTypes)
                {
                    ProgIdAttribute vProgId = (ProgIdAttribute)Attribute.GetCustomAttribute(vType, typeof(ProgIdAttribute));
                    if (vType.FullName == pNom || (vProgId != null && vProgId.Value == pNom))
                        return vType;
                }
            }
            return null;
        }
    }
}
