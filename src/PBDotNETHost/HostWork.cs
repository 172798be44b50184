/*
 * Reads a guest assembly name, start directory and permission-set XML from the host's own exe
 * configuration, then runs that guest assembly in a new application domain limited to those
 * permissions. The constructor fills the three fields, and DoWork depends on them, so an object is
 * only usable once construction succeeds.
 */
using System;
using System.Configuration;
using System.Security;
using System.Security.Policy;
using System.Security.Permissions;

namespace PBDotNETHost
{
	class HostWork
	{
		private string m_GuestName;
		private string m_GuestPerms;
		private string m_GuestStartIn;

		public HostWork(string[] args)
		{
			//Get the Host configuration file.
			System.Configuration.Configuration HostCfgFile = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
			
			System.Configuration.AppSettingsSection appSettings = (System.Configuration.AppSettingsSection)HostCfgFile.GetSection("appSettings");

			//Read the Guest name.
			m_GuestName = appSettings.Settings["GuestName"].Value;
			//Get guest startIn directory.
			m_GuestStartIn = appSettings.Settings["GuestStartIn"].Value;

			//Get the Guest permission set.
			DefaultSection permSection = (DefaultSection)HostCfgFile.GetSection("PermissionSet");
			m_GuestPerms = permSection.SectionInformation.GetRawXml();
			// Mono's DefaultSection keeps the XML it read to itself, so take the element from the file.
			if (m_GuestPerms == null)
			{
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				doc.Load(HostCfgFile.FilePath);
				m_GuestPerms = doc.DocumentElement["PermissionSet"].OuterXml;
			}
		}

		public void DoWork()
		{
			PolicyStatement ps = new PolicyStatement(null);
			// Wraps the raw PermissionSet element in a PolicyStatement element so FromXml can
			// parse it and expose the configured permission set.
			string PermString = "<PolicyStatement version=\"1\">\r\n";
			PermString += m_GuestPerms;
			PermString += "\r\n</PolicyStatement>\r\n";
			ps.FromXml(SecurityElement.FromString(PermString));
			PermissionSet permSet = ps.PermissionSet;
		
			//New appDomain
			AppDomainSetup appdomainSetup = new AppDomainSetup();
			appdomainSetup.ApplicationBase = this.m_GuestStartIn;
			appdomainSetup.ConfigurationFile = this.m_GuestName+".config";
			// Grants the guest read and path-discovery access to its own start directory on top of
			// the configured permissions.
			permSet.AddPermission( new FileIOPermission( FileIOPermissionAccess.Read | FileIOPermissionAccess.PathDiscovery,appdomainSetup.ApplicationBase));
			// The domain reuses the host's evidence, and the empty StrongName array gives no
			// assembly full trust beyond permSet.
			AppDomain guestDomain = AppDomain.CreateDomain(this.m_GuestName,AppDomain.CurrentDomain.Evidence,appdomainSetup,permSet,new StrongName[] {});
			// Blocks until the guest's entry point returns.
			guestDomain.ExecuteAssembly(this.m_GuestName);
		}

	}
}
