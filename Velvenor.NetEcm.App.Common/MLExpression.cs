using System;
using System.Linq;

namespace Velvenor.NetEcm.App.Common
{
    /// <summary>
    /// Keys for the texts the application shows in its selected language. Members take implicit
    /// values from 0 in declaration order. Inserting, removing or reordering a member therefore
    /// changes the number of every member after it, and anything that stores or casts these numbers
    /// must change with it. Appending at the end keeps existing numbers. Renaming a member changes
    /// the name ToString() returns for it, and with it any text looked up by that name.
    /// </summary>
    public enum MLExpression
    {
        /// <summary>
        /// CreateFolder and PrepareConfig have no example text here. Check their wording in the
        /// language texts before reusing them for a new message.
        /// </summary>
        CreateFolder,
        PrepareConfig,

        /// <summary>
        /// InvalidLicenseMessage, TooManySccmSitesConfigured and LicenseExpired have no example
        /// text. The example on LicenseError covers only that member.
        /// </summary>
        InvalidLicenseMessage,
        // Exp.: 'License error!', 'Invalid License File.'
        LicenseError,
        TooManySccmSitesConfigured,
        LicenseExpired,

        /// <summary>
        /// This key is distinct from TitleAddCollectionsAndDeployments, whose example starts with '
        /// - '.
        /// </summary>
        AddCollectionsAndDeployments,

        // Exp.: Unlimited
        Unlimited,

        // Exp.: Product Version
        Product,
        /// <summary>
        /// The example above Product reads 'Product Version' and spans this member as well.
        /// ProductVersion further down is a separate key with its own text.
        /// </summary>
        Version,

        // Exp.: All rights reserved.
        AllRightsReserved,

        // Exp.: Licensed to
        LicensedTo,

        // Exp.: Expires at 
        ExpiresAt,

        // Exp.: Product Edition
        ProductEdition,

        // Exp.: SCCM Sites
        Sites,

        // Exp.: Applications
        Apps,

        // Exp.: End user agreement and Privacy Notice
        Eula,

        // Exp.: Root path
        RootPath,

        // Exp.: Deployment types
        DeploymentTypes,

        // Exp.: Application Language
        Language,

        // Exp.: Application Configuration
        Configuration,

        /// <summary>
        /// Type has no example of its own and is a separate key from ValueType ('Value type').
        /// </summary>
        Type,

        // Exp.: Application Architecture
        Architecture,

        // Exp.: 'Delete deployment', 'Add deployment '.
        DeleteDeployment,

        // Exp.: 'Delete deployment', 'Add deployment '.
        AddDeployment,

        // Exp.: The application folders were successfully created!
        FoldersSuccessfullyCreated,

        // Exp.: No application folder was not created. Check that the configured folder structure is enabled (visible) and is defined properly in the Config.xml.
        NoFolderCreated,

        // Exp.: Creating of the application structure failed: or No folder  was created at: 
        CreateStructureFailed,

        /// <summary>
        /// DeploymentDataAlreadyExists and AddDeploymentTitle have no example text.
        /// DeploymentExists, further down, is a separate key with the example 'Deployment already
        /// exists.'
        /// </summary>
        DeploymentDataAlreadyExists,
        AddDeploymentTitle,

        /// <summary>
        /// No example text. This is a separate key from CommandFailed, whose example is 'Indexing
        /// command failed.'
        /// </summary>
        CommandAfterFolderCreationFailed,
        // Exp.: 'AppCAT'
        ApplicationTitle,
        // Exp.: ' - Add collections and deployments'
        TitleAddCollectionsAndDeployments,
        // Exp.: 'Next', 'Cancel'
        Next,
        /// <summary>
        /// Back, Restart, Close and Retry have no example. The 'Next', 'Cancel' example above
        /// covers only Next and Cancel.
        /// </summary>
        Back,
        /// <summary>
        /// Cancel is distinct from CancelHeader, whose example also reads 'Cancel'.
        /// </summary>
        Cancel,
        Restart,
        Close,
        Retry,
        // Exp.: 'Do you want to cancel this operation?'
        CancelQuestion,
        // Exp.: 'Do you want to close this application?'
        CloseQuestion,
        // Exp.: 'Cancel'
        CancelHeader,
        /// <summary>
        /// Required is a separate key from SoftwareRequired, whose example also reads 'Required'.
        /// Choose between them by where the text appears, not by wording.
        /// </summary>
        Required,
        
        // Exp.: The application language is required for multi-language applications
        LanguageRequired,
        /// <summary>
        /// Error has no example. The more specific failure texts live in their own keys, such as
        /// GettingApplicationFailed and RegisterFailed.
        /// </summary>
        Error,
        // Exp.: 'Application'        
        Application,
        // Exp.: 'Select'
        SelectApplication,
        // Exp.: 'Application Path'
        ApplicationPath,
        // Exp.: 'Manufacturer'
        Manufacturer,
        // Exp.: 'Product name'
        ProductName,
        // Exp.: 'Product version'
        ProductVersion,
        // Exp.: 'Package version'
        PackageVersion,
        // Exp.: 'The application path is invalid.'
        InvalidApplicationPath,
        // Exp.: 'The specified application already exists'
        ApplicationAlreadyExists,
        // Exp.:'Search'
        Search,
        // Exp.: 'Select SCCM Site'
        SelectSccmSite,
        // Exp.: 'SCCM Site'
        SccmSite,
        // Exp.: 'Please select a SCCM Site.'
        NoSccmSiteSelected,
        // Exp.: 'Connection to Management Point failed.'
        NoSccmConnection,
        // Exp.: 'Description'
        Description,
        // Exp.: 'Define deployment types'
        DefineDeploymentTypes,
        // Exp.: 'Recognized from'
        RecognizedText,
        // Exp.: 'Programs'
        Programs,
        // Exp.: 'Install program'
        InstallProgram,
        // Exp.: 'Uninstall program'
        UninstallProgram,
        // Exp.: 'Install 32-bit on 64-bit Systems'
        Install32On64,
        // Exp.: 'Detection patterns and values'
        DetectionMethod,
        // Exp.: 'Registry key'
        RegistryKey,
        // Exp.: 'Value name'
        ValueName,
        // Exp.: 'Value type'
        ValueType,
        // Exp.: 'Value'
        Value,
        // Exp.: 'Requirements'
        Requirements,
        // Exp.: 'Can't create deployment type '{0}', because {1}.'
        DeploymentTypeError,
        // Exp.: 'Can't create deployment type '{0}'.
        DeploymentTypeErrorTemplate,
        // Exp.: 'No deployment types defined.'
        NoDeploymentTypes,
        // Exp.: 'Primary device'
        IsPrimaryDevice,
        // Exp.: 'Not primary device'
        NotPrimaryDevice,
        // Exp.: 'All devices'
        AllDevices,
        // Exp.: 'X86'
        X86,
        // Exp.: 'X64'
        X64,
        // Exp.: 'All architectures'
        AllArchitectures,
        // Exp.: 'Run as 32-bit on 64-bit architecture'
        RunAs32bitOn64bit,
        // Exp.: 'Multi-language'
        Multilanguage,
        // Exp.: 'Specific'
        SpecLanguage,
        // Exp.: 'The folders in ApplicationDetails.xml do not match the deployment type data'
        WarningFolderNotMatchConfig,
        // Exp.: 'The folders in DeploymentConfiguration.xml do not match the deployment type data'
        WarningFolderNotMatchAppVConfig,
        // Exp.: 'No value'
        NoValue,
        // Exp.: 'Deployment options'
        GroupBoxDeploymentOptions,
        // Exp.: 'Deployment options'
        LabelDeploymentOptions,
        // Exp.: 'Download content from distribution point and run locally.'
        DownloadOption,
        // Exp.: 'Download content from distribution point and run locally'
        DownloadContentForStreamingOption,
        // Exp.: 'Don't download content (stream content from distribution point)'
        DeploymentOptionFastNetworkBoundary,
        // Exp.: 'Define collection'
        DefineCollection,
        // Exp.: 'User'
        TargetUser,
        // Exp.: 'Device'
        TargetDevice,
        // Exp.: 'Available'
        SoftwareAvailable,
        // Exp.: 'Required'
        SoftwareRequired,
        // Exp.: 'Search collections'
        SearchCollection,
        // Exp.: 'The collection '{0}' was found.'
        CollectionFound,
        // Exp.: 'The collection '{0}'was not found.'
        CollectionNotFound,
        // Exp.: 'Create new collection and assign devices to it.'
        CreateAndAssignCollection,
        // Exp.: 'Deploy the applied to the above defined collection.'
        DeployApplication,
        // Exp.: 'Collection exists'
        CollectionExists,
        // Exp.: 'Collection name'
        CollectionName,
        // Exp.: 'The collection '{0}can not be created. Use a different name.'
        CollectionAlreadyExists,
        // Exp.: 'Define supersedence'
        DefineSupersedence,
        // Exp.: 'uninstall superseded application'
        Uninstall,
        // Exp.: 'replace superseded application.'
        Replace,
        // Exp.: 'Replaceable applications'
        ReplaceableApplicatons,
        // Exp.: 'Not replaceable applications'
        NotReplaceableApplicatons,
        // Exp.: 'No replaceable applications found'
        NoReplaceableApplicatons,
        // Exp.: 'Registration summary'
        ShowRegistrationSummary,
        // Exp.: 'Site server'
        SiteServer,
        // Exp.: 'Application'
        RegistrationApplication,
        // Exp.: 'Register the application {0}.'        
        RegisterApplicationWithName,
        // Exp.: 'Registration completed.'
        RegisterComplete,
        // Exp.: 'Registration failed'
        RegisterFailed,
        // Exp.: 'Indexing failed.'
        CopyFailed,
        // Exp.: 'Indexing command failed.'
        CommandFailed,
        // Exp.: 'Copy files of directory {0} {1} to {2}'
        CopyDirectory,
        // Exp.: 'Connect application with ConfigMgr.'
        Connect,
        // Exp.: 'Assign distribution point group(s).'
        AssignDPGroup,
        // Exp.: 'Create and distribute content.'
        CreateDeploy,
        // Exp.: 'Deployment already exists.'
        DeploymentExists,
        // Exp.: 'Create collection(s) and add deployment(s).'
        CreateCollection,
        // Exp.: 'The wizard canceled'
        WizardCanceled,
        /// <summary>
        /// Finish has no example. The completion messages are held by RegisterComplete and
        /// AddingCollectionsDeploymentsCompleted.
        /// </summary>
        Finish,
        // Exp.: 'for application '{0}''
        AddCollectionsAndDeploymentsFor,
        // Exp.: 'Unable to determine application properties'
        GettingApplicationFailed,
        // Exp.: 'Adding collections or deployments failed.'
        AddingCollectionsDeploymentsFailed,
        // Exp.: 'The collections and deployments were successfully added.'
        AddingCollectionsDeploymentsCompleted,
        // Exp.: 'Check application state'
        CheckApplicationState,
        // Exp.: 'New collections'
        NewCollections,
        // Exp.: 'New deployments'
        NewDeployments, 
        /// <summary>
        /// DeployApplicationToCollection has no example and is a separate key from
        /// DeployApplication above.
        /// </summary>
        DeployApplicationToCollection,

        // main form section
        // Exp.: '&File'
        FileMenuItem,
        
        // Exp.: '&Exit'
        ExitMenuStripItem,
        
        // Exp.: 'Extras'
        ToolsMenuItem,
        
        // Exp.: '&Register Launcher'
        RegisterLauncherMenuStripItem,
        
        // Exp.: '&Help'
        HelpMenuItem,
        
        // Exp.: '&License Info'
        LicenseInfoMenuStripItem,
        
        // Exp.: 'Info'
        AboutMenuStripItem,
        
        // Exp.: 'Launcher version'
        LauncherVersion,

        // Exp.: 'Launcher Vers.: '
        RegisteredProductVersion,

        // Exp.: 'available Vers.: '
        AvailableProductVersion,

        // Exp.: 'Target Vers.: '
        TargetProductVersion,

        // Exp.: 'No launcher registered.'
        NoLauncherRegistered,

        // Exp.: 'No launcher product Version available.'
        NoLauncherProductVersionAvailable,

        // Exp.: 'Parameter for launcher MSI'
        LauncherMsiParams,

        // Exp.: 'License key'
        LicenseKey,

        // Exp.: 'Log directory'
        LogDirectory,

        // Exp.: 'Custom Parameters'
        CustomParams,

        // Exp.: 'Collecting the launcher registration data'
        CollectingLauncherRegistrationData,

        // Exp.: 'Collecting the technical installation data about the selected SCCM site'
        CollectingSccmSiteData,

        // Exp.: 'Collecting the application related data'
        CollectingApplicationData,

        // Exp.: 'Collecting the deployment data'
        CollectingDeploymentData,

        // Exp.: 'Collecting the collection data'
        CollectingCollectionData,

        // Exp.: 'Collecting the supersedence data'
        CollectingSupersedenceData,

        // Exp.: 'copy launcher package'
        CopyLauncherPackage,

        // Exp.: 'Failed to copy launcher package'
        CopyLauncherPackageFailed,

        // Exp.: 'Download launcher package'
        DownloadLauncherPackage,

        // Exp.: 'Failed to download launcher package'
        DownlaodLauncherPackageFailed,

        // Exp.: 'Unzip launcher package'
        UnzipLauncherPackage,

        // Exp.: 'Failed to unzip launcher package'
        UnzipLauncherPackageFailed,

        // Exp.: 'Create package structure'
        CreatePackageStructure,

        // Exp.: 'Failed to create package structure'
        CreatePackageStructureFailed,

        // Exp.: 'copy launcher package to package structure'
        CopyLauncherToPackageStructure,

        // Exp.: 'Failed to copy launcher package to package structure'
        CopyLauncherToPackageStructrueFailed,

        // Exp.: 'Delete temporary files'
        DeleteTemporaryFiles,

        // Exp.: 'The collection process for the registration of the launcher failed.'
        BuildingLauncherRegistrationDataFailed,

        // Exp.: 'Proxy Server'
        ProxyServer,

        // Exp.: 'Proxy Credentials - Username'
        ProxyUser,

        // Exp.: 'Proxy Credentials - Password'
        ProxyPassword,

        // Exp.: 'Retry Downloading manual selecting file'
        RetryDownload,

        // Exp.: 'Proxy'
        TabTitleProxy,

        // Exp.: 'Zip File'
        TabTitleManualZipSelection,

        // Exp.: 'Launcher setup process'
        LauncherSetup,

        // Exp.: 'Launcher Setup Source'
        LauncherSource,

        // Exp.: 'Setup Download as ZIP'
        LauncherSourceOnline,

        // Exp.: 'Existing Setup file (ZIP)'
        LauncherSourceFileSystem,

        // Exp.: 'Version Information'
        VersionInfo,

        // Exp.: 'Select file...'
        SelectFile,

        // Exp.: 'Unable to read the product version.'
        UnableToReadProductVersion,

        // Exp.: 'Invalid value for '
        InvalidValueFor,

        // Exp.: 'Unable to create a local copy'
        CreateLocalCopy,

        // Exp.: 'Process name'
        Processname,

        // Exp.: 'Allowed'
        Allowed,

        // Exp.: 'File'
        File,

        // Exp.: 'Argument'
        Argument,

        // Exp.: 'Exit-Code'
        ExitCode,

        // Exp.: 'Add'
        Add,

        // Exp.: 'Delete'
        Delete,

        // Exp.: 'Resource'
        Resource,

        // Exp.: Start form button, About form labels with their values
        AppButtonCreateFolders,
        /// <summary>
        /// The netECMApp_ members keep their underscore-prefixed names as they stand. The comment
        /// above AppButtonCreateFolders groups them with it as the About form labels and their
        /// values.
        /// </summary>
        netECMApp_ProductName,
        netECMApp_Version,
        netECMApp_LicenseInformationLicensedTo,
        netECMApp_LicenseInformationVersion,
        netECMApp_LicenseInformationSites,
        netECMApp_LicenseInformationApps,
        netECMApp_LicenseInformationExpiration
    }

}
