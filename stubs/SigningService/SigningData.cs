/*
 * The stand-in signing service's data, read from SigningData.xml: project types, each with its
 * modules and their labels, and projects, each with a firmware GUID, a project type and the names
 * of the keys it has configured.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace SigningServiceStandIn
{
    class SigningData
    {
        public Dictionary<string, Dictionary<string, string[]>> ProjectTypes = new Dictionary<string, Dictionary<string, string[]>>(StringComparer.OrdinalIgnoreCase);
        public List<SigningService.ProjectKeyAssoc> Projects = new List<SigningService.ProjectKeyAssoc>();

        public static SigningData Load(string path)
        {
            SigningData data = new SigningData();
            XElement root = XDocument.Load(path).Root;
            foreach (XElement projectType in root.Elements("projectType"))
            {
                data.ProjectTypes[(string)projectType.Attribute("name")] = projectType.Elements("module").ToDictionary(
                    module => (string)module.Attribute("name"),
                    module => module.Elements("label").Select(label => label.Value).ToArray());
            }
            foreach (XElement project in root.Elements("project"))
            {
                SigningService.ProjectKeyAssoc keyAssoc = new SigningService.ProjectKeyAssoc();
                keyAssoc.sProjName = (string)project.Attribute("name");
                keyAssoc.sProjGUID = (string)project.Attribute("guid");
                keyAssoc.sProjType = (string)project.Attribute("type");
                keyAssoc.sSecureUpdateKey = (string)project.Attribute("secureUpdateKey");
                keyAssoc.sPlatformKey = (string)project.Attribute("platformKey");
                keyAssoc.RevokedUpdateKey = (string)project.Attribute("revokedUpdateKey");
                data.Projects.Add(keyAssoc);
            }
            return data;
        }
    }
}
