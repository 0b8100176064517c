/*
 * Builds Configuration Manager requirement rules for applications and, where a rule needs one,
 * first creates the global condition it points to on the site server over a WMI connection. Each
 * public Create...Rule method pairs a setting reference or global expression with a constant,
 * joins them with an operator into an Expression, and wraps that in a Rule with a new id and
 * severity None. The architecture and custom registry rules first call CreateGlobalCondition. It
 * queries SMS_GlobalCondition by CI_UniqueID and writes a new condition only when none is found,
 * using XML from a template and a category instance found or created by name. The registry rule
 * then reads the condition's Setting_UniqueID back, so the condition has to exist before that
 * lookup runs.
 */
namespace Velvenor.NetEcm.App.Sccm
{
  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using System.Reflection;
  using System.Security;
  using log4net;
  using Microsoft.SystemsManagementServer.DesiredConfigurationManagement.Expressions;
  using Microsoft.SystemsManagementServer.DesiredConfigurationManagement.Rules;
  using Microsoft.ConfigurationManagement.DesiredConfigurationManagement;
  using Microsoft.ConfigurationManagement.DesiredConfigurationManagement.ExpressionOperators;
  using Microsoft.ConfigurationManagement.ManagementProvider;
  using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
  using Microsoft.ConfigurationManagement.ApplicationManagement;

  /// <summary>
  /// Keeps no state besides the connection, so every call queries the server again and nothing is
  /// cached between rules.
  /// </summary>
  class SccmGlobalConditionProxy : ISccmGlobalConditionProxy
  {
    /// <summary>
    /// One logger per declaring type; every step logs its WQL query at debug level.
    /// </summary>
    private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    /// <summary>
    /// Set once in the constructor and used for every query and every instance creation.
    /// </summary>
    private readonly WqlConnectionManager connection;

    public SccmGlobalConditionProxy(WqlConnectionManager connection)
    {
      // Rejecting null here means no later method needs to check the connection.
      if (connection == null)
      {
        throw new ArgumentNullException("connection");
      }

      this.connection = connection;
    }

    /// <summary>
    /// Compares the global primary-device setting with the flag using IsEquals, so the rule is met
    /// only when the device's state equals the flag. The flag is also passed to the description
    /// format string under the invariant culture.
    /// </summary>
    public Rule CreatePrimaryDeviceRule(bool installOnlyOnPrimaryDevice)
    {
      var operands = new CustomCollection<ExpressionBase>();
      // Points at a built-in global setting under the global authoring scope, so unlike the
      // architecture and custom rules no global condition is created first.
      operands.Add(new GlobalSettingReference(Const.GlobalAuthoringScopeID, Const.PrimaryDevice.LogicalName, DataType.Boolean, Const.PrimaryDevice.SettingLogicalName, (ConfigurationItemSettingSourceType)15));
      // bool.ToString yields "True" or "False", the text that the Boolean constant carries.
      operands.Add(new ConstantValue(installOnlyOnPrimaryDevice.ToString(), DataType.Boolean));
      Expression expression = new Expression(ExpressionOperator.IsEquals, operands);
      Annotation annotation = new Annotation();
      annotation.DisplayName.Text = string.Format(CultureInfo.InvariantCulture, Const.PrimaryDevice.Description, installOnlyOnPrimaryDevice);

      return new Rule(Utilities.NewObjectId(typeof(Rule)), NoncomplianceSeverity.None, annotation, expression);
    }

    /// <summary>
    /// Builds a OneOf rule that is met when the OS language setting equals any listed LCID; for
    /// example en-US and de-DE give the list 1033, 1031. An empty list adds an empty
    /// ConstantValueList, and a null list throws in the loop.
    /// </summary>
    public Rule CreateOSLanguageRule(IList<CultureInfo> languages)
    {
      var operands = new CustomCollection<ExpressionBase>();
      operands.Add(new GlobalSettingReference(Const.GlobalAuthoringScopeID, Const.OSLanguage.LogicalName, DataType.Int64, Const.OSLanguage.SettingLogicalName, (ConfigurationItemSettingSourceType)15));

      ConstantValueList list = new ConstantValueList(DataType.Int64Array);
      foreach (var language in languages)
      {
        // Written as invariant-culture integer text so that it parses as an element of the
        // Int64Array.
        list.AddConstantValue(language.LCID.ToString(CultureInfo.InvariantCulture));
      }

      operands.Add(list);

      Expression expression = new Expression(ExpressionOperator.OneOf, operands);
      Annotation annotation = new Annotation();
      annotation.DisplayName.Text = Const.OSLanguage.Description;

      return new Rule(Utilities.NewObjectId(typeof(Rule)), NoncomplianceSeverity.None, annotation, expression);
    }

    /// <summary>
    /// Compares the Boolean result of the architecture global expression with whether the requested
    /// value is x64. So x64 is compared with "True", and any other architecture with "False",
    /// meaning a machine that is not on the x64 list.
    /// </summary>
    public Rule CreateOSArchitectureRule(Architecture architecture)
    {
      // Runs first because the operand below refers to the condition only by scope and logical
      // name, which must already exist on the server.
      CreateGlobalArchitectureCondition();

      var operands = new CustomCollection<ExpressionBase>();
      operands.Add(new GlobalExpression(Const.OSArchitecture.ScopeID, Const.OSArchitecture.LogicalName));
      operands.Add(new ConstantValue((architecture == Architecture.x64).ToString(), DataType.Boolean));

      Expression expression = new Expression(ExpressionOperator.IsEquals, operands);
      Annotation annotation = new Annotation();
      annotation.DisplayName.Text = Const.OSArchitecture.Description;

      return new Rule(Utilities.NewObjectId(typeof(Rule)), NoncomplianceSeverity.None, annotation, expression);
    }

    /// <summary>
    /// Creates the registry-backed global condition if it is missing, reads its setting id, and
    /// builds an IsEquals rule comparing the registry string with customRequirement.Value. The
    /// requirement's Name becomes the display name.
    /// </summary>
    public Rule CreateCustomRequirementRule(CustomRequirement customRequirement)
    {
      CreateGlobalRegistryCondition(customRequirement);
      // Must follow the creation call; it throws if no settings row exists yet for this
      // CI_UniqueID.
      string settingUniqueID = GetSettingUniqueID(customRequirement.CI_UniqueID);

      var operands = new CustomCollection<ExpressionBase>();
      // Refers to the setting by the requirement's scope and logical name plus the setting id just
      // read from the server.
      operands.Add(new GlobalSettingReference(customRequirement.ScopeID, customRequirement.LogicalName, DataType.String, settingUniqueID, (ConfigurationItemSettingSourceType)0));
      operands.Add(new ConstantValue(customRequirement.Value, DataType.String));

      Expression expression = new Expression(ExpressionOperator.IsEquals, operands);
      Annotation annotation = new Annotation();
      annotation.DisplayName.Text = customRequirement.Name;

      return new Rule(Utilities.NewObjectId(typeof(Rule)), NoncomplianceSeverity.None, annotation, expression);
    }

    /// <summary>
    /// Backslashes are doubled before quotes are escaped. The reverse order would double the
    /// backslash just added before each quote. For example O'Brien\x becomes O\'Brien\\x. Null
    /// stays null, which string.Format renders as empty.
    /// </summary>
    private static string EscapeWql(string value)
    {
      if (value == null)
      {
        return null;
      }

      return value.Replace("\\", "\\\\").Replace("'", "\\'");
    }

    /// <summary>
    /// Returns true at the first row of the query, so at most one result is enumerated.
    /// </summary>
    private bool IsGlobalConditionExisting(string ci_UniqueID)
    {
      Log.DebugFormat(CultureInfo.InvariantCulture, "Check if global condition with id '{0}' exists.", ci_UniqueID);

      string query = string.Format(CultureInfo.InvariantCulture, "SELECT * FROM SMS_GlobalCondition WHERE CI_UniqueID='{0}'", EscapeWql(ci_UniqueID));
      Log.DebugFormat(CultureInfo.InvariantCulture, "Execute WMI query: {0}", query);

      foreach (IResultObject obj in this.connection.QueryProcessor.ExecuteQuery(query))
      {
        Log.Debug("Global condition exists.");
        return true;
      }
      Log.Debug("Global condition doesn't exist.");
      return false;
    }

    /// <summary>
    /// Returns Setting_UniqueID from the first settings row for the condition. An empty result is
    /// logged and then thrown as an Exception that carries the condition id.
    /// </summary>
    private string GetSettingUniqueID(string ci_UniqueID)
    {
      Log.DebugFormat("Get Setting_UniqueID for global condition with id '{0}'.", ci_UniqueID);

      string query = string.Format(CultureInfo.InvariantCulture, "SELECT * FROM SMS_ConfigurationItemSettings WHERE CI_UniqueID='{0}'", EscapeWql(ci_UniqueID));
      Log.DebugFormat(CultureInfo.InvariantCulture, "Execute WMI query: {0}", query);

      foreach (IResultObject obj in this.connection.QueryProcessor.ExecuteQuery(query))
      {
        Log.Debug("Element found.");
        return obj["Setting_UniqueID"].StringValue;
      }

      string message = string.Format(CultureInfo.InvariantCulture, "Error on reading setting of global condition '{0}'", ci_UniqueID);
      Log.Debug(message);
      throw new Exception(message);
    }

    /// <summary>
    /// Builds a GlobalSettings digest with one String setting read from a registry hive, key and
    /// value name. Name, key and value name are XML-escaped, and Is64Bit is lowercased to
    /// "true"/"false" to match XML boolean text. The setting's logical name takes a new Guid on
    /// each call, so two documents for the same requirement always differ.
    /// </summary>
    private string GetRegistryCondition(CustomRequirement customRequirement)
    {
      return string.Format(CultureInfo.InvariantCulture,
                           @"<DesiredConfigurationDigest xmlns='http://schemas.microsoft.com/SystemsCenterConfigurationManager/2009/07/10/DesiredConfiguration'>
                      <!--Authored against the following schema version: 5-->
                      <GlobalSettings AuthoringScopeId='{0}' LogicalName='{1}' Version='1'>
                        <Annotation xmlns='http://schemas.microsoft.com/SystemsCenterConfigurationManager/2009/06/14/Rules'>
                          <DisplayName Text='{2}' />
                          <Description Text='' />
                        </Annotation>
                        <Parts>
                          <SuppressionReferences />
                        </Parts>
                        <Settings>
                          <RootComplexSetting>
                            <SimpleSetting LogicalName='RegSetting_{3}' DataType='String'>
                              <Annotation xmlns='http://schemas.microsoft.com/SystemsCenterConfigurationManager/2009/06/14/Rules'>
                                <DisplayName Text='{2}'/>
                                <Description Text='' />
                              </Annotation>
                              <RegistryDiscoverySource Hive='{4}' Depth='Base' Is64Bit='{7}' CreateMissingPath='true'>
                                <Key>{5}</Key>
                                <ValueName>{6}</ValueName>
                              </RegistryDiscoverySource>
                            </SimpleSetting>
                          </RootComplexSetting>
                        </Settings>
                      </GlobalSettings>
                    </DesiredConfigurationDigest>",
                           customRequirement.ScopeID,
                           customRequirement.LogicalName,
                           SecurityElement.Escape(customRequirement.Name),
                           Guid.NewGuid(),
                           customRequirement.RegistryHive,
                           SecurityElement.Escape(customRequirement.RegistryKey),
                           SecurityElement.Escape(customRequirement.RegistryValueName),
                           customRequirement.Is64Bit.ToString().ToLowerInvariant());
    }

    /// <summary>
    /// Builds a GlobalExpression whose single rule holds when the OS is one of the listed x64
    /// Windows platform ids. Scope and logical name come from the same constants that
    /// CreateOSArchitectureRule references, which is how the rule finds this expression. The rule
    /// id takes a new Guid on each call.
    /// </summary>
    private string GetArchitectureCondition(string conditionName)
    {
      return string.Format(CultureInfo.InvariantCulture,
                          @"<DesiredConfigurationDigest xmlns='http://schemas.microsoft.com/SystemsCenterConfigurationManager/2009/07/10/DesiredConfiguration'>
                <!--Authored against the following schema version: 5-->
                <GlobalExpression AuthoringScopeId='{0}' LogicalName='{1}' Version='1'>
                <Annotation xmlns='http://schemas.microsoft.com/SystemsCenterConfigurationManager/2009/06/14/Rules'>
                    <DisplayName Text='{2}' />
                    <Description Text='' />
                </Annotation>
                <Parts>
                    <SuppressionReferences />
                </Parts>
                <Settings>
                    <RootComplexSetting />
                </Settings>
                <Rules>
                    <Rule xmlns='http://schemas.microsoft.com/SystemsCenterConfigurationManager/2009/06/14/Rules' id='Rule_{3}' Severity='None' NonCompliantWhenSettingIsNotFound='false'>
                    <Annotation>
                        <DisplayName Text='TotalExpressionRule'/>
                        <Description Text='' />
                    </Annotation>
                    <OperatingSystemExpression>
                        <Operator>OneOf</Operator>
                        <Operands>
                        <RuleExpression RuleId='Windows/All_x64_Windows_XP_Professional' />
                        <RuleExpression RuleId='Windows/All_x64_Windows_Vista' />
                        <RuleExpression RuleId='Windows/All_x64_Windows_7_Client' />
                        <RuleExpression RuleId='Windows/All_x64_Windows_8_Client' />
                        <RuleExpression RuleId='Windows/All_x64_Windows_Server_2003_Non_R2' />
                        <RuleExpression RuleId='Windows/All_x64_Windows_Server_2003_R2' />
                        <RuleExpression RuleId='Windows/All_x64_Windows_Server_2008' />
                        <RuleExpression RuleId='Windows/All_x64_Windows_Server_2008_R2' />
                        <RuleExpression RuleId='Windows/All_x64_Windows_Server_8' />
                        <RuleExpression RuleId='Windows/All_x64_Windows_8.1_Client' />
                        <RuleExpression RuleId='Windows/All_x64_Windows_Server_2012_R2' />
                        <RuleExpression RuleId='Windows/All_x64_Windows_10_and_higher_Clients' />
                        <RuleExpression RuleId='Windows/x64_Embedded_Windows_7' />
                        </Operands>
                    </OperatingSystemExpression>
                    </Rule>
                </Rules>
                </GlobalExpression>
            </DesiredConfigurationDigest>",
                           Const.OSArchitecture.ScopeID,
                           Const.OSArchitecture.LogicalName,
                           conditionName,
                           Guid.NewGuid());
    }

    /// <summary>
    /// The existence check uses Const.OSArchitecture.CIUniqueID, so the XML is only used the first
    /// time the condition is missing.
    /// </summary>
    private void CreateGlobalArchitectureCondition()
    {
      CreateGlobalCondition(Const.OSArchitecture.CIUniqueID, GetArchitectureCondition(Const.OSArchitecture.Description));
    }

    /// <summary>
    /// Keys the existence check on the requirement's own CI_UniqueID, the same id
    /// GetSettingUniqueID later reads.
    /// </summary>
    private void CreateGlobalRegistryCondition(CustomRequirement customRequirement)
    {
      CreateGlobalCondition(customRequirement.CI_UniqueID, GetRegistryCondition(customRequirement));
    }

    /// <summary>
    /// Find-or-create: returns the id of an existing category instance with this localized name.
    /// Otherwise it saves a new GlobalCondition-type instance under a fresh id and returns that id.
    /// </summary>
    private string CreateCategoryInstance(string categoryInstance_Name)
    {
      string categoryInstance_UniqueID = this.GetCategoryInstance(categoryInstance_Name);

      if (categoryInstance_UniqueID == null)
      {
        Log.DebugFormat(CultureInfo.InvariantCulture, "Create category instance '{0}'.", categoryInstance_Name);
        categoryInstance_UniqueID = Utilities.NewObjectId("CategoryInstance");

        IResultObject instance = this.connection.CreateInstance("SMS_CategoryInstance");
        instance["CategoryInstance_UniqueID"].StringValue = categoryInstance_UniqueID;
        instance["CategoryTypeName"].StringValue = "GlobalCondition";
        instance["LocalizedCategoryInstanceName"].StringValue = categoryInstance_Name;
        // Until Put is called the instance exists only locally, and its id would not resolve when
        // the global condition is saved.
        instance.Put();
      }

      return categoryInstance_UniqueID;
    }

    /// <summary>
    /// Returns the id of the first instance whose localized name matches, or null when none does;
    /// if several share the name, only the first one found is used.
    /// </summary>
    private string GetCategoryInstance(string categoryInstance_Name)
    {
      Log.DebugFormat(CultureInfo.InvariantCulture, "Search Category Instance '{0}'", categoryInstance_Name);

      string categoryInstance_UniqueID = null;
      string query = string.Format(CultureInfo.InvariantCulture, "SELECT * FROM SMS_CategoryInstance WHERE LocalizedCategoryInstanceName='{0}'", EscapeWql(categoryInstance_Name));
      Log.DebugFormat(CultureInfo.InvariantCulture, "Execute WMI query: {0}", query);

      foreach (IResultObject obj in this.connection.QueryProcessor.ExecuteQuery(query))
      {
        categoryInstance_UniqueID = obj["CategoryInstance_UniqueID"].StringValue;
        Log.DebugFormat(CultureInfo.InvariantCulture, "CategoryInstance found. ID: {0}.", categoryInstance_UniqueID);
        break;
      }

      if (categoryInstance_UniqueID == null)
      {
        Log.DebugFormat(CultureInfo.InvariantCulture, "CategoryInstance '{0}' not found.", categoryInstance_Name);
      }

      return categoryInstance_UniqueID;
    }

    /// <summary>
    /// When a condition with ci_UniqueID already exists, nothing is written: the xml argument is
    /// ignored and the existing condition is not updated.
    /// </summary>
    private void CreateGlobalCondition(string ci_UniqueID, string xml)
    {
      if (!this.IsGlobalConditionExisting(ci_UniqueID))
      {
        Log.Info("Create new global condition.");

        // The category is only looked up or created when a condition is actually about to be
        // written.
        string categoryInstance_UniqueID = this.CreateCategoryInstance(Const.CategoryInstance.Name);

        IResultObject globalCondition = this.connection.CreateInstance("SMS_GlobalCondition");
        // The id array and the name array each hold one entry, paired by position.
        globalCondition["CategoryInstance_UniqueIDs"].StringArrayValue = new string[] { categoryInstance_UniqueID };
        globalCondition["LocalizedCategoryInstanceNames"].StringArrayValue = new string[] { Const.CategoryInstance.Name };
        globalCondition["SDMPackageXML"].StringValue = xml;
        globalCondition.Put();
      }
    }
  }
}
