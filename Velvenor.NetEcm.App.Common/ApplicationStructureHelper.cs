using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using log4net;
using System.Linq;

namespace Velvenor.NetEcm.App.Common
{
    public static class ApplicationStructureHelper
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static IEnumerable<string> ListManufacturers(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentException("path is null or empty");
            }

            List<string> manufacturers = new List<string>();
            string[] manufacturerPaths = Directory.GetDirectories(path, "*");

            foreach (string manufacturerPath in manufacturerPaths)
            {
                string manufacturer = Path.GetFileName(manufacturerPath);
                manufacturers.Add(manufacturer);
            }

            return manufacturers;
        }

        public static IEnumerable<ProductInfo> ListProductInfos(string path, string manufacturer)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentException("path is null or empty");
            }

            if (string.IsNullOrEmpty(manufacturer))
            {
                throw new ArgumentException("manufacturer is null or empty");
            }

            List<ProductInfo> products = new List<ProductInfo>();
            string[] productPaths = Directory.GetDirectories(Path.Combine(path, manufacturer), "*_*_*_*");

            foreach (string productPath in productPaths)
            {
                DirectoryInfo di = new DirectoryInfo(productPath);
                ProductInfo productInfo = ProductInfo.Parse(di.Name, '_', di.CreationTimeUtc);
                products.Add(productInfo);
            }

            return products;
        }

        public static IEnumerable<string> Create(string pathRoot,
            ProductInfo productInfo,
            IEnumerable<DeploymentTypeInfo> deploymentInfos,
            string documentationTemplate,
            string deployTemplatePhysical,
            string deployTemplateVirtual)
        {
            if (string.IsNullOrEmpty(pathRoot))
            {
                throw new ArgumentException("pathRoot is null or empty");
            }

            if (productInfo == null)
            {
                throw new ArgumentNullException("productInfo");
            }

            List<string> createdDirectories = new List<string>();

            string pathApp = Path.Combine(Path.Combine(pathRoot, productInfo.Manufacturer), productInfo.Join('_'));
            string pathSource = Path.Combine(pathApp, "Source");

            if (!Directory.Exists(pathSource))
            {
                Directory.CreateDirectory(pathSource);
                createdDirectories.Add(pathSource);
            }

            string pathDocumentation = Path.Combine(pathApp, "Documentation");
            if (!Directory.Exists(pathDocumentation))
            {
                if (!string.IsNullOrEmpty(documentationTemplate) && Directory.Exists(documentationTemplate))
                {
                    CopyDirectory(documentationTemplate, pathDocumentation);
                }
                else
                {
                    Directory.CreateDirectory(pathDocumentation);
                }
               
                createdDirectories.Add(pathDocumentation);
            }

            string pathDeploy = Path.Combine(pathApp, "Deploy");
            foreach (DeploymentTypeInfo deploymentType in deploymentInfos)
            {
                string pathDeploymentType = Path.Combine(pathDeploy, deploymentType.Join('_'));
                if (!Directory.Exists(pathDeploymentType))
                {
                    
                    switch (deploymentType.InstallationType)
                    {
                        case InstallationType.Physical:
                            if (!string.IsNullOrEmpty(deployTemplatePhysical) && Directory.Exists(deployTemplatePhysical))
                            {
                                CopyDirectory(deployTemplatePhysical, pathDeploymentType);
                                LauncherConfigManager.ModifyLauncherConfigTemplate(productInfo, deploymentType, pathDeploymentType);
                            }
                            else
                            {
                                Directory.CreateDirectory(pathDeploymentType);
                            }
                            break;
                        case InstallationType.Virtual:
                            if (!string.IsNullOrEmpty(deployTemplateVirtual) && Directory.Exists(deployTemplateVirtual))
                            {
                                CopyDirectory(deployTemplateVirtual, pathDeploymentType);
                                LauncherConfigManager.ModifyLauncherConfigTemplate(productInfo, deploymentType, pathDeploymentType);
                            }
                            else
                            {
                                Directory.CreateDirectory(pathDeploymentType);
                            }
                            break;
                        default:
                            Directory.CreateDirectory(pathDeploymentType);
                            break;
                    }

                    createdDirectories.Add(pathDeploymentType);
                }
            }

            return createdDirectories;
        }

        public static void Copy(string pathSource, string pathDest, ProductInfo productInfo, DeploymentTypeInfo[] deploymentInfos)
        {
            string appFolderName = productInfo.Join('_');
            string newApplicationFolderPath = Path.Combine(Path.Combine(pathDest, productInfo.Manufacturer), appFolderName);
            Log.WarnFormat("Copy from \"{0}\" to \"{1}\"", pathSource, newApplicationFolderPath);

            if (Directory.Exists(newApplicationFolderPath))
            {
                Log.WarnFormat("path '{0}' already exists", newApplicationFolderPath);
                throw new ArgumentException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "path '{0}' already exists", newApplicationFolderPath));
            }

            foreach (DeploymentTypeInfo deploymentTypeInfo in deploymentInfos)
            {
                string sourceDeploymentFolderName = deploymentTypeInfo.Join('_');
                string sourceApplicationDeploymentFolderPath = Path.Combine(Path.Combine(pathSource, "Deploy"), sourceDeploymentFolderName);
                string newApplicationDeploymentFolderPath = Path.Combine(Path.Combine(newApplicationFolderPath, "Deploy"), sourceDeploymentFolderName);

                CopyDirectory(sourceApplicationDeploymentFolderPath, newApplicationDeploymentFolderPath);
            }

            Log.Info("Copy finished.");
        }

        public static string[] GetFilesInFolder(string path)
        {
            string[] files = new string[0];
            if (System.IO.Directory.Exists(path))
            {
                files = System.IO.Directory.GetFiles(path, "*", System.IO.SearchOption.AllDirectories);
            }
            for (int i = 0; i < files.Length; i++ )
            {
                files[i] = files[i].Replace(path + "\\", string.Empty);
            }
           
            return files;
        }

        private static void CopyDirectory(string sourceDir, string destDir)
        {
            Log.InfoFormat("Copy Directory \"{0}\" to \"{1}\"", sourceDir, destDir);
            if (!Directory.Exists(destDir))
            {
                Directory.CreateDirectory(destDir);
            }

            string[] files = Directory.GetFiles(sourceDir);
            foreach (string file in files)
            {
                string name = Path.GetFileName(file);

                string dest = Path.Combine(destDir, name);
                File.Copy(file, dest, true);
            }

            string[] folders = Directory.GetDirectories(sourceDir);
            foreach (string folder in folders)
            {
                string name = Path.GetFileName(folder);
                string dest = Path.Combine(destDir, name);
                CopyDirectory(folder, dest);
            }
        }
    }
}
