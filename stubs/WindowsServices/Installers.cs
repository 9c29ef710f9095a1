// Stand-in for the installers of System.Configuration.Install, which Mono leaves empty: each
// installer runs its child installers with its own Context, and AssemblyInstaller runs the
// [RunInstaller(true)] installers of the assembly at Path.
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace System.Configuration.Install
{
    public class InstallContext
    {
        public StringDictionary Parameters { get; } = new StringDictionary();
    }

    public class InstallerCollection : Collection<Installer>
    {
    }

    public class Installer
    {
        public InstallContext Context { get; set; }
        public InstallerCollection Installers { get; } = new InstallerCollection();

        /// <summary>
        /// Unlike System.Configuration.Install, this stub does not throw ArgumentException when
        /// Install or Commit gets a null dictionary. It passes the dictionary to the children
        /// unchanged and records no nested state in it.
        /// </summary>
        public virtual void Install(IDictionary stateSaver) { Each(child => child.Install(stateSaver)); }
        public virtual void Commit(IDictionary savedState) { Each(child => child.Commit(savedState)); }
        public virtual void Rollback(IDictionary savedState) { Each(child => child.Rollback(savedState)); }
        public virtual void Uninstall(IDictionary savedState) { Each(child => child.Uninstall(savedState)); }

        void Each(Action<Installer> step)
        {
            foreach (Installer child in Installers)
            {
                child.Context = Context;
                step(child);
            }
        }
    }

    public class TransactedInstaller : Installer
    {
        public override void Install(IDictionary savedState)
        {
            try
            {
                base.Install(savedState);
            }
            catch
            {
                base.Rollback(savedState);
                throw;
            }
            base.Commit(savedState);
        }
    }

    public class AssemblyInstaller : Installer, IDisposable
    {
        string path;

        public bool UseNewContext { get; set; }

        public string Path
        {
            get { return path; }
            set
            {
                path = value;
                Installers.Clear();
                foreach (Type type in Assembly.LoadFrom(value).GetExportedTypes())
                {
                    if (typeof(Installer).IsAssignableFrom(type) &&
                        type.GetCustomAttributes(typeof(RunInstallerAttribute), false).Cast<RunInstallerAttribute>().Any(a => a.RunInstaller))
                        Installers.Add((Installer)Activator.CreateInstance(type));
                }
            }
        }

        public override void Install(IDictionary stateSaver) { Prepare(); base.Install(stateSaver); }
        public override void Commit(IDictionary savedState) { Prepare(); base.Commit(savedState); }
        public override void Uninstall(IDictionary savedState) { Prepare(); base.Uninstall(savedState); }

        void Prepare()
        {
            if (UseNewContext || Context == null) Context = new InstallContext();
            Context.Parameters["assemblypath"] = path;
        }

        public void Dispose()
        {
        }
    }
}
