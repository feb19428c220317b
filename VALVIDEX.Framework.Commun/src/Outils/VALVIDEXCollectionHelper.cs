using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Reflection;

using VALVIDEX.Framework.Supervision.Diagnostics;

namespace VALVIDEX.Framework.Commun.Outils
{
    /// <summary>
    /// Classe d'extension pour l'envoi d'un datatable des éléments d'un IList<T>
    /// </summary>
    public static class VALVIDEXCollectionHelper
    {
        #region Methods

        /// <summary>
        /// Convertit la liste vers un datatable
        /// </summary>
        /// <typeparam name="T">Type d'objet à envoyer</typeparam>
        /// <param name="pList">Liste source à convertir</param>
        /// <returns>Datatable de la liste source</returns>
        public static DataTable ConvertTo<T>(IList<T> pList)
        {
            // Columns come from T's properties. A null value leaves the cell at the column
            // default. A null list throws.
            DataTable vTable = CreateTable<T>();

            PropertyDescriptorCollection propDesc = TypeDescriptor.GetProperties(typeof(T));
            foreach (T item in pList)
            {
                DataRow vRow = vTable.NewRow();
                foreach (PropertyDescriptor  prop in propDesc)
                {
                    object vValeur = prop.GetValue(item);
                    if (vValeur != null)
                    {
                        // Nullable properties have columns of their underlying type, so the boxed
                        // value fits.
                        vRow[prop.Name] = vValeur;
                    }
                }

                vTable.Rows.Add(vRow);
            }

            return vTable;
        }

        /// <summary>
        /// Obtient une data view du datatable de la liste
        /// </summary>
        /// <typeparam name="T">Type d'objet à envoyer</typeparam>
        /// <param name="pList">Liste source à convertir</param>
        /// <returns>Vue sur le datatable de la liste source</returns>
        public static DataView ConvertToView<T>(IList<T> pList)
        {
            DataTable vTable = CreateTable<T>();

            PropertyDescriptorCollection maReflexion = TypeDescriptor.GetProperties(typeof(T));
            foreach (T vItem in pList)
            {
                DataRow vRow = vTable.NewRow();
                foreach (PropertyDescriptor prop in maReflexion)
                {
                    // Same as ConvertTo, but writes DBNull explicitly and returns a view over the
                    // new table.
                    vRow[prop.Name] = prop.GetValue(vItem) ?? DBNull.Value;
                }

                vTable.Rows.Add(vRow);
            }

            return new DataView(vTable);
        }

        /// <summary>
        /// afin de prendre les dataRows en DataRow pour les convertir en liste du type T.
        /// </summary>
        /// <typeparam name="T">Type d'objet à nécessaire pour la mapper en liste</typeparam>
        /// <param name="pRows">Liste de datarow source</param>
        /// <returns>Structure de liste générique</returns>
        public static IList<T> ConvertTo<T>(IList<DataRow> pRows)
        {
            // A null row list gives null, not an empty list.
            IList<T> vListeRetour = null;

            if (pRows != null)
            {
                vListeRetour = new List<T>();

                foreach (DataRow row in pRows)
                {
                    T item = CreateItem<T>(row);
                    vListeRetour.Add(item);
                }
            }

            return vListeRetour;
        }

        /// <summary>
        /// Convertion d'un datatable en liste de type <T>
        /// </summary>
        /// <typeparam name="T">Type de la liste à convertir</typeparam>
        /// <param name="pTable">Datatable source à convertir</param>
        /// <returns>Structure de liste générique</returns>
        public static IList<T> ConvertTo<T>(DataTable pTable)
        {
            if (pTable == null)
                return null;

            List<DataRow> vDlisteDatarows = new List<DataRow>();

            foreach (DataRow row in pTable.Rows)
                vDlisteDatarows.Add(row);

            return ConvertTo<T>(vDlisteDatarows);
        }

        /// <summary>
        /// Créer un item à partir d'un datarow
        /// </summary>
        /// <typeparam name="T">Type de la liste à convertir</typeparam>
        /// <param name="pRow">Ligne de donnée</param>
        /// <returns>Objet convertie depuis une ligne de base de donnée</returns>
        public static T CreateItem<T>(DataRow pRow)
        {
            // A null row gives default(T). Otherwise T needs a public parameterless constructor.
            T vObj = default(T);

            if (pRow != null)
            {
                vObj = Activator.CreateInstance<T>();

                foreach (DataColumn vColonne in pRow.Table.Columns)
                {
                    // A column with no property of the same name, case-sensitive, leaves propriete
                    // null. The SetValue failure that follows is logged and the column skipped, as
                    // are type mismatches. No error leaves this method.
                    PropertyInfo propriete = vObj.GetType().GetProperty(vColonne.ColumnName);
                    try
                    {
                        var vValeur = pRow[vColonne.ColumnName];
                        // DBNull leaves the property at its constructed value.
                        if (vValeur != DBNull.Value)
                        {
                            propriete.SetValue(vObj, vValeur, null);
                        }
                    }
                    catch (Exception pException)
                    {
                        Loggers.Default.Error(pException, "VALVIDEXCollectionHelper.CreateItem<T>(DataRow row) {0}", vColonne.ColumnName);
                    }
                }
            }

            return vObj;
        }

        /// <summary>
        /// Créer un item à partir d'une datarowview
        /// </summary>
        /// <typeparam name="T">Type de la liste à convertir</typeparam>
        /// <param name="pRowView">Vue sur une ligne de données</param>
        /// <returns>Donnée converti</returns>
        public static T CreateItem<T>(DataRowView pRowView)
        {
            // A null view throws.
            return CreateItem<T>(pRowView.Row);
        }

        /// <summary>
        /// Créer une table de données à partir du type
        /// </summary>
        /// <typeparam name="T">type de la table</typeparam>
        /// <returns>Table de données créée</returns>
        public static DataTable CreateTable<T>()
        {
            // Création des colonnes du datatable à partir des colonnes de l'objet
            Type vType = typeof(T);
            // The table takes the type's short name.
            var vTable = new DataTable(vType.Name);

            PropertyDescriptorCollection vReflexion = TypeDescriptor.GetProperties(vType);

            foreach (PropertyDescriptor prop in vReflexion)
            {
                // DataColumn does not accept Nullable types, so Nullable<X> becomes a column of X
                // that allows DBNull.
                if (Nullable.GetUnderlyingType(prop.PropertyType) != null)
                    vTable.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType)).AllowDBNull = true;
                else
                    vTable.Columns.Add(prop.Name, prop.PropertyType);
            }

            return vTable;
        }

        #endregion Methods
    }
}
