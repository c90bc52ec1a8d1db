using System;
using System.Collections.Generic;
using Jalvorio.Oblenex.Common.Interfaces;

namespace Jalvorio.Oblenex.Module
{
    /// <summary>
    /// Περιγραφή της ενημέρωσης που απαιτεί η λογική του Module προκειμένου να
    /// λειτουργήσει ορθά.
    /// </summary>
    [Serializable]
    public class AvilysDbUpdate : IAvilysDbUpdate
    {
        /// <summary>
        /// Κάθε Update έχει Revision, ώστε ο μηχανισμός του module update να τα εκτελέσει
        /// με τη σωστή σειρά.
        /// </summary>
        private int executeAtRevisionNo;
        /// <summary>
        /// Λίστα με τους Πίνακες που απαιτεί η ενημέρωση προκείμενου να εκτελεστεί.
        /// </summary>
        private List<IRequiredDbTable> requiredDbTableList;
        /// <summary>
        /// Λίστα με τα PrimaryKey που θα πρέπει να συμμφωνούν με τους πίνακες της
        /// ενημέρωσης.
        /// </summary>
        private List<IRequiredDbPrimaryKey> requiredDbPrimaryKeyList;
        /// <summary>
        /// Λίστα με τα ForeignKey που θα πρέπει να συμμφωνούν με τους πίνακες της
        /// ενημέρωσης.
        /// </summary>
        private List<IRequiredDbForeignKey> requiredDbForeignKeyList;
        /// <summary>
        /// Λίστα με τα DbIndex που θα πρέπει να συμμφωνούν με τους πίνακες της
        /// ενημέρωσης.
        /// </summary>
        private List<IRequiredDbIndex> requiredDbIndexList;
        /// <summary>
        /// RESERVED FOR MySql.
        /// Script SQL που θα εκτελεστεί για την ενημέρωση της ΒΔ σε MySql.
        /// Μπορεί να μπουν πολλές εντολές SQL (χωρισμένες με ; όπως κάθε SQL Script).
        /// </summary>
        private string miscDbUpdateScriptMySql;
        /// <summary>
        /// RESERVED FOR MS SQL.
        /// Script SQL που θα εκτελεστεί για την ενημέρωση της ΒΔ σε MS SQL.
        /// Μπορεί να μπουν πολλές εντολές SQL (χωρισμένες με ; όπως κάθε SQL Script).
        /// </summary>
        private string miscDbUpdateScriptMsSql;

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public AvilysDbUpdate()
        {
            // All four lists are created here and exposed only through getters. Callers fill them
            // in place, and they are never null for an object built with this constructor.
            this.requiredDbTableList = new List<IRequiredDbTable>();
            this.requiredDbPrimaryKeyList = new List<IRequiredDbPrimaryKey>();
            this.requiredDbForeignKeyList = new List<IRequiredDbForeignKey>();
            this.requiredDbIndexList = new List<IRequiredDbIndex>();
        }

        /// <summary>
        /// Λίστα με τους Πίνακες που απαιτεί η ενημέρωση προκείμενου να εκτελεστεί.
        /// </summary>
        public List<IRequiredDbTable> RequiredDbTableList
        {
            // Callers receive the list itself, so items added or removed through this property
            // change the update directly.
            get { return requiredDbTableList; }
        }
        /// <summary>
        /// Λίστα με τα PrimaryKey που θα πρέπει να συμμφωνούν με τους πίνακες της
        /// ενημέρωσης.
        /// </summary>
        public List<IRequiredDbPrimaryKey> RequiredDbPrimaryKeyList
        {
            get { return requiredDbPrimaryKeyList; }
        }
        /// <summary>
        /// Λίστα με τα ForeignKey που θα πρέπει να συμμφωνούν με τους πίνακες της
        /// ενημέρωσης.
        /// </summary>
        public List<IRequiredDbForeignKey> RequiredDbForeignKeyList
        {
            get { return requiredDbForeignKeyList; }
        }
        /// <summary>
        /// Λίστα με τα DbIndex που θα πρέπει να συμμφωνούν με τους πίνακες της
        /// ενημέρωσης.
        /// </summary>
        public List<IRequiredDbIndex> RequiredDbIndexList
        {
            get { return requiredDbIndexList; }
        }
        /// <summary>
        /// RESERVED FOR MySql.
        /// Script SQL που θα εκτελεστεί για την ενημέρωση της ΒΔ σε MySql.
        /// Μπορεί να μπουν πολλές εντολές SQL (χωρισμένες με ; όπως κάθε SQL Script).
        /// </summary>
        public string MiscDbUpdateScriptMySql
        {
            // This stays null until it is set. It may hold several statements separated by
            // semicolons.
            get { return miscDbUpdateScriptMySql; }
            set { miscDbUpdateScriptMySql = value; }
        }
        /// <summary>
        /// RESERVED FOR MS SQL.
        /// Script SQL που θα εκτελεστεί για την ενημέρωση της ΒΔ σε MS SQL.
        /// Μπορεί να μπουν πολλές εντολές SQL (χωρισμένες με ; όπως κάθε SQL Script).
        /// </summary>
        public string MiscDbUpdateScriptMsSql
        {
            get { return miscDbUpdateScriptMsSql; }
            set { miscDbUpdateScriptMsSql = value; }
        }

        /// <summary>
        /// Κάθε Update έχει Revision, ώστε ο μηχανισμός του module update να τα εκτελέσει
        /// με τη σωστή σειρά.
        /// </summary>
        public int ExecuteAtRevisionNo
        {
            // This defaults to 0 until it is set. The module update mechanism uses this number to
            // run updates in order, so two updates with the same number have no defined order
            // between them from this class alone.
            get { return executeAtRevisionNo; }
            set { executeAtRevisionNo = value; }
        }
    }
}
