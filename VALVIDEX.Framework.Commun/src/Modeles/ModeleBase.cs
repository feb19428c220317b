using System;
using System.ComponentModel;

namespace VALVIDEX.Framework.Commun.Modeles
{
    /// <summary>
    ///   Classe de base des modèles de données
    /// </summary>
	[Serializable]
    public abstract class ModeleBase : INotifyPropertyChanged
    {
        /// <summary>
        ///   Evènement déclenché lors du changement de valeur d'une propriété.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        ///   Méthode destinée à déclencher l'événement PropertyChanged
        ///   lors de la modification d'une propriété d'un descendant.
        /// </summary>
        /// <param name = "pPropertyName">Nom de la propriété venant d'être mise à jour</param>
        protected virtual void OnPropertyChanged(string pPropertyName)
        {
            // The event field is not serialized, so it is null after deserialization and whenever
            // nobody subscribed; this check keeps raising from throwing.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(pPropertyName));
            }
        }
    }
}
