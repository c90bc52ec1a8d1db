/*
 * Holds descriptive metadata for a module, implementing IAvilysModuleInfo: an identifier, several
 * text fields, a database flag, developers and database updates. Callers set the scalar properties
 * through setters. They fill the two lists in place, because the getters hand out the object's own
 * list instances.
 */
using System;
using System.Collections.Generic;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Module
{
    public class AvilysModuleInfo : IAvilysModuleInfo
    {
        private Guid id;
        private string title;
        private string product;
        private string company;
        private string copyright;
        private string trademark;
        private bool autoStart;
        private List<Developer> developers;
        private IAvilysToolbarPlacement placement;
        private List<IAvilysDbUpdate> dbUpdate;
        /// <summary>
        /// Set by its initializer rather than the constructor, so a new instance reports that it
        /// needs a database until a caller sets this to false.
        /// </summary>
        bool needsDatabase = true;

        /// <summary>
        /// Creates the lists here, and no setter replaces them, so Developers and DbUpdate never
        /// return null.
        /// </summary>
        public AvilysModuleInfo()
        {
            autoStart = false;
            developers = new List<Developer>();
            placement = new AvilysToolbarPlacement();
            dbUpdate = new List<IAvilysDbUpdate>();
        }

        public bool NeedsDatabase
        {
            get
            {
                return needsDatabase;
            }
            set
            {
                needsDatabase = value;
            }
        }

        public Guid Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }

        public string Product
        {
            get
            {
                return product;
            }
            set
            {
                product = value;
            }
        }

        public string Company
        {
            get
            {
                return company;
            }
            set
            {
                company = value;
            }
        }

        public string Copyright
        {
            get
            {
                return copyright;
            }
            set
            {
                copyright = value;
            }
        }

        public string Trademark
        {
            get
            {
                return trademark;
            }
            set
            {
                trademark = value;
            }
        }

        /// <summary>
        /// Read-only, and the constructor sets it to false; nothing in this class changes it
        /// afterwards.
        /// </summary>
        public bool AutoStart
        {
            get
            {
                return autoStart;
            }
        }

        /// <summary>
        /// Returns the same live list on every call, so additions made by a caller are kept in this
        /// object.
        /// </summary>
        public List<Developer> Developers
        {
            get
            {
                return developers;
            }
        }

        /// <summary>
        /// Returns the stored list itself, not a copy; callers register database updates by adding
        /// to it.
        /// </summary>
        public List<IAvilysDbUpdate> DbUpdate
        {
            get
            {
                return dbUpdate;
            }
        }
    }
}
