/*
 * Base class for an editable document that tracks a dirty flag, its file path and the form showing
 * it. The Changed and Path setters raise ChangedRaised and PathChangedRaised only when the value
 * actually differs, and all three properties are kept out of XML serialization.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace GarraLix.Documents
{
    public abstract class Document
    {
        private bool changed;

        [XmlIgnore]
        public bool Changed
        {
            get { return changed; }
            set
            {
                // Assigning the same value again raises nothing, so setting Changed to true on
                // every edit notifies subscribers once per false-to-true transition.
                if (changed != value)
                {
                    changed = value;
                    this.OnChangedRaised(new ChangedArgs(changed));
                }
            }
        }

        private Form form;

        [XmlIgnore]
        public Form Form
        {
            get { return form; }
            set { form = value; }
        }

        private string path;

        [XmlIgnore]
        public string Path
        {
            get { return path; }
            set
            {
                // String inequality compares contents, so reassigning an equal path string raises
                // no PathChangedRaised.
                if (path != value)
                {
                    path = value;
                    this.OnPathChangedRaised(new PathChangedArgs(value));
                }
            }
        }

        public event EventHandler<ChangedArgs> ChangedRaised;

        /// <summary>
        /// Virtual so subclasses can extend the notification; when there are no subscribers, the
        /// null check skips the call.
        /// </summary>
        protected virtual void OnChangedRaised(ChangedArgs e)
        {
            if (ChangedRaised != null)
            {
                ChangedRaised(this, e);
            }
        }


        public event EventHandler<PathChangedArgs> PathChangedRaised;

        protected virtual void OnPathChangedRaised(PathChangedArgs e)
        {
            if (PathChangedRaised != null)
            {
                PathChangedRaised(this, e);
            }
        }
    }
}
