namespace VALVIDEX.Framework.Data.Firebird
{
	using FirebirdSql.Data.FirebirdClient;

	/// <summary>
	/// Permet de contenir des informations sur une colonne de l'index
	/// </summary>
	public class InformationsIndex
	{
		#region Attributs

		private string _nomSql;
		/// <summary>
		/// Zero when a constructor without a size is used.
		/// </summary>
		private int _taille;
		private FbDbType _dbType;

		#endregion

		#region Propriétés

        /// <summary>
        /// Obtient le type de la colonne
        /// </summary>
        public FbDbType DbType
        {
            get
            {
                return _dbType;
            }
            private set
            {
                _dbType = value;
            }
        }

        /// <summary>
        /// Obtient la taille de la colonne
        /// </summary>
        public int Taille
        {
            get
            {
                return _taille;
            }
            private set
            {
                _taille = value;
            }
        }

        /// <summary>
        /// Obtient le nom de la colonne
        /// </summary>
        public string NomChampSql
        {
            get
            {
                return _nomSql;
            }
            private set
            {
                _nomSql = value;
            }
        }

        /// <summary>
        /// Obtient le prefix de la colonne
        /// </summary>
        public string Prefixe { get; private set; }

        /// <summary>
        /// Obtient le nom de la colonne pour le paramettre
        /// </summary>
        public string NomParamSql { get; private set; }

		#endregion

		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="InformationsIndex"/> .
		/// </summary>
		/// <param name="pNomSql">Le nom de la colonne.</param>
		/// <param name="pDbType">Le type de la colonne.</param>
		/// <param name="pTaille">La taille de la colonne.</param>
		public InformationsIndex(string pNomSql, FbDbType pDbType, int pTaille)
		{
			// Without a prefix the SQL column name and the parameter name are the same string, and
			// Prefixe stays null.
			this.NomChampSql = this.NomParamSql = pNomSql;
			this.DbType = pDbType;
			this.Taille = pTaille;
		}

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="InformationsIndex"/> .
        /// </summary>
        /// <param name="pNomSql">Le nom de la colonne.</param>
        /// <param name="pPrefixe">Le prefix de la colonne.</param>
        /// <param name="pDbType">Le type de la colonne.</param>
        /// <param name="pTaille">La taille de la colonne.</param>
        public InformationsIndex(string pNomSql, string pPrefixe, FbDbType pDbType, int pTaille)
        {
            // A null or empty prefix is treated as no prefix, so the result matches the
            // constructor without a prefix and Prefixe is left null.
            if (string.IsNullOrEmpty(pPrefixe))
            {
                this.NomChampSql = this.NomParamSql = pNomSql;
            }
            else
            {
                // The parameter name keeps the bare column name because a dotted name cannot be
                // used as a parameter name.
                this.NomParamSql = pNomSql;
                // For example, prefix "T" and name "ID" give NomChampSql "T.ID" and NomParamSql
                // "ID".
                this.NomChampSql = string.Format("{0}.{1}", pPrefixe, pNomSql);
                this.Prefixe = pPrefixe;
            }

            // Type and size are set the same way on both branches.
            this.DbType = pDbType;
            this.Taille = pTaille;
        }

		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="InformationsIndex"/> .
		/// </summary>
		/// <param name="pNomSql">Le nom de la colonne.</param>
		/// <param name="pDbType">Le type de la colonne.</param>
		public InformationsIndex(string pNomSql, FbDbType pDbType)
			: this(pNomSql, pDbType, 0)
		{
		}

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="InformationsIndex"/> .
        /// </summary>
        /// <param name="pNomSql">Le nom de la colonne.</param>
        /// <param name="pPrefixe">Le prefix de la colonne.</param>
        /// <param name="pDbType">Le type de la colonne.</param>
        public InformationsIndex(string pNomSql, string pPrefixe, FbDbType pDbType)
                : this(pNomSql, pPrefixe, pDbType, 0)
		{
		}
	}
}
