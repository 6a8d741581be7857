// Stand-in for IIS's Microsoft.Web.Administration, which NuGet does not serve and this machine has
// no IIS for. It holds only the members the setup wizard calls. Sites, application pools, bindings
// and virtual folders live in one XML file (IIS_STUB_CONFIG, else applicationHost.xml beside the
// program), so a new ServerManager sees what an earlier one committed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Web.Administration
{
    public class ServerManager
    {
        public static string ConfigPath
        {
            get
            {
                return Environment.GetEnvironmentVariable("IIS_STUB_CONFIG")
                    ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "applicationHost.xml");
            }
        }

        public SiteCollection Sites { get; private set; }
        public ApplicationPoolCollection ApplicationPools { get; private set; }

        public ServerManager()
        {
            Sites = new SiteCollection();
            ApplicationPools = new ApplicationPoolCollection();
            if (!File.Exists(ConfigPath))
                return;

            XElement root = XElement.Load(ConfigPath);
            foreach (XElement pool in root.Elements("applicationPool"))
                ApplicationPools.Add((string)pool.Attribute("name"));
            foreach (XElement xs in root.Elements("site"))
            {
                Site site = new Site((string)xs.Attribute("name"));
                site.ApplicationDefaults.ApplicationPoolName = (string)xs.Attribute("applicationPool");
                site.TraceFailedRequestsLogging.Enabled = (bool)xs.Attribute("traceFailedRequestsLogging");
                foreach (XElement xb in xs.Elements("binding"))
                    site.Bindings.Add((string)xb.Attribute("bindingInformation"), (string)xb.Attribute("protocol"));
                foreach (XElement xa in xs.Elements("application"))
                {
                    Application app = new Application((string)xa.Attribute("path"));
                    foreach (XElement xv in xa.Elements("virtualDirectory"))
                        app.VirtualDirectories.Add((string)xv.Attribute("path"), (string)xv.Attribute("physicalPath"));
                    site.Applications.Add(app);
                }
                Sites.Add(site);
            }
        }

        public void CommitChanges()
        {
            XElement root = new XElement("applicationHost",
                ApplicationPools.Select(p => new XElement("applicationPool", new XAttribute("name", p.Name))),
                Sites.Select(s => new XElement("site",
                    new XAttribute("name", s.Name),
                    new XAttribute("applicationPool", s.ApplicationDefaults.ApplicationPoolName ?? ""),
                    new XAttribute("traceFailedRequestsLogging", s.TraceFailedRequestsLogging.Enabled),
                    s.Bindings.Select(b => new XElement("binding",
                        new XAttribute("protocol", b.Protocol),
                        new XAttribute("bindingInformation", b.BindingInformation))),
                    s.Applications.Select(a => new XElement("application",
                        new XAttribute("path", a.Path),
                        a.VirtualDirectories.Select(v => new XElement("virtualDirectory",
                            new XAttribute("path", v.Path),
                            new XAttribute("physicalPath", v.PhysicalPath))))))));
            root.Save(ConfigPath);
        }
    }

    public class SiteCollection : List<Site>
    {
        public Site this[string name]
        {
            get { return this.First(s => s.Name == name); }
        }

        public Site Add(string name, string bindingProtocol, string bindingInformation, string physicalPath)
        {
            if (this.Any(s => s.Name == name))
                throw new ArgumentException("Site " + name + " already exists.");
            Site site = new Site(name);
            site.Bindings.Add(bindingInformation, bindingProtocol);
            Application root = new Application("/");
            root.VirtualDirectories.Add("/", physicalPath);
            site.Applications.Add(root);
            Add(site);
            return site;
        }
    }

    /// <summary>
    /// The real Site also has an Id and State and can be started or stopped. This one has none of
    /// these, so a site gets no ID.
    /// </summary>
    public class Site
    {
        public Site(string name)
        {
            Name = name;
            Bindings = new BindingCollection();
            Applications = new List<Application>();
            ApplicationDefaults = new ApplicationDefaults();
            TraceFailedRequestsLogging = new SiteTraceFailedRequestsLogging();
        }

        public string Name { get; private set; }
        public BindingCollection Bindings { get; private set; }
        public List<Application> Applications { get; private set; }
        public ApplicationDefaults ApplicationDefaults { get; private set; }
        public SiteTraceFailedRequestsLogging TraceFailedRequestsLogging { get; private set; }
    }

    public class ApplicationDefaults
    {
        public string ApplicationPoolName { get; set; }
    }

    public class SiteTraceFailedRequestsLogging
    {
        public bool Enabled { get; set; }
    }

    public class Binding
    {
        public string Protocol { get; set; }
        public string BindingInformation { get; set; }
    }

    public class BindingCollection : List<Binding>
    {
        public Binding Add(string bindingInformation, string bindingProtocol)
        {
            Binding binding = new Binding { Protocol = bindingProtocol, BindingInformation = bindingInformation };
            Add(binding);
            return binding;
        }
    }

    public class Application
    {
        public Application(string path)
        {
            Path = path;
            VirtualDirectories = new VirtualDirectoryCollection();
        }

        public string Path { get; private set; }
        public VirtualDirectoryCollection VirtualDirectories { get; private set; }
    }

    public class VirtualDirectory
    {
        public string Path { get; set; }
        public string PhysicalPath { get; set; }
    }

    public class VirtualDirectoryCollection : List<VirtualDirectory>
    {
        public VirtualDirectory Add(string path, string physicalPath)
        {
            if (this.Any(v => v.Path == path))
                throw new ArgumentException("Virtual directory " + path + " already exists.");
            VirtualDirectory dir = new VirtualDirectory { Path = path, PhysicalPath = physicalPath };
            Add(dir);
            return dir;
        }
    }

    /// <summary>
    /// Unlike the real ApplicationPool, which also carries runtime version, pipeline mode and
    /// identity, this one keeps only a name, and only the name is written to the file.
    /// </summary>
    public class ApplicationPool
    {
        public string Name { get; set; }
    }

    public class ApplicationPoolCollection : List<ApplicationPool>
    {
        public ApplicationPool Add(string name)
        {
            if (this.Any(p => p.Name == name))
                throw new ArgumentException("Application pool " + name + " already exists.");
            ApplicationPool pool = new ApplicationPool { Name = name };
            Add(pool);
            return pool;
        }
    }
}
