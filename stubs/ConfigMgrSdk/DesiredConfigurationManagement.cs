// Stand-in for the ConfigMgr SDK's desired configuration model (rules, expressions, settings): only the
// types and members that Velvenor.NetEcm.App.Sccm calls. The objects hold what is set on them; the
// stand-in's SccmSerializer writes them into an application's XML.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.ConfigurationManagement.DesiredConfigurationManagement.ExpressionOperators;
using Microsoft.SystemsManagementServer.DesiredConfigurationManagement.Expressions;

namespace Microsoft.SystemsManagementServer.DesiredConfigurationManagement.Expressions
{
	public enum DataType
	{
		String,
		Int64,
		Boolean,
		Int64Array
	}

	public class CustomCollection<T> : List<T>
	{
	}

	public abstract class ExpressionBase
	{
	}

	public class Expression : ExpressionBase
	{
		public Expression(ExpressionOperator expressionOperator, CustomCollection<ExpressionBase> operands)
		{
			Operator = expressionOperator;
			Operands = operands;
		}

		public ExpressionOperator Operator { get; private set; }
		public CustomCollection<ExpressionBase> Operands { get; private set; }

		public override string ToString()
		{
			return string.Join(" " + Operator + " ", Operands.Select(o => o.ToString()));
		}
	}

	public class ConstantValue : ExpressionBase
	{
		public ConstantValue(string value, DataType dataType)
		{
			Value = value;
			DataType = dataType;
		}

		public string Value { get; private set; }
		public DataType DataType { get; private set; }

		public override string ToString()
		{
			return Value;
		}
	}

	public class ConstantValueList : ExpressionBase
	{
		private readonly List<string> values = new List<string>();

		public ConstantValueList(DataType dataType)
		{
			DataType = dataType;
		}

		public DataType DataType { get; private set; }

		public void AddConstantValue(string value)
		{
			values.Add(value);
		}

		public override string ToString()
		{
			return "(" + string.Join(",", values) + ")";
		}
	}

	public class GlobalSettingReference : ExpressionBase
	{
		/// <summary>
		/// This stub ignores sourceType, while the SDK class keeps it.
		/// </summary>
		public GlobalSettingReference(string authoringScopeId, string logicalName, DataType dataType, string settingLogicalName,
			Microsoft.ConfigurationManagement.DesiredConfigurationManagement.ConfigurationItemSettingSourceType sourceType)
		{
			AuthoringScopeId = authoringScopeId;
			LogicalName = logicalName;
			DataType = dataType;
			SettingLogicalName = settingLogicalName;
		}

		public string AuthoringScopeId { get; private set; }
		public string LogicalName { get; private set; }
		public string SettingLogicalName { get; private set; }
		public DataType DataType { get; private set; }

		public override string ToString()
		{
			return AuthoringScopeId + "/" + LogicalName;
		}
	}

	public class GlobalExpression : ExpressionBase
	{
		public GlobalExpression(string authoringScopeId, string logicalName)
		{
			AuthoringScopeId = authoringScopeId;
			LogicalName = logicalName;
		}

		public string AuthoringScopeId { get; private set; }
		public string LogicalName { get; private set; }

		public override string ToString()
		{
			return AuthoringScopeId + "/" + LogicalName;
		}
	}

	public class SettingReference : ExpressionBase
	{
		/// <summary>
		/// This stub drops version, dataType, sourceType and isPerUser, while the SDK class keeps
		/// them.
		/// </summary>
		public SettingReference(string authoringScopeId, string logicalName, int version, string settingLogicalName, DataType dataType,
			Microsoft.ConfigurationManagement.DesiredConfigurationManagement.ConfigurationItemSettingSourceType sourceType, bool isPerUser)
		{
			AuthoringScopeId = authoringScopeId;
			LogicalName = logicalName;
			SettingLogicalName = settingLogicalName;
		}

		public string AuthoringScopeId { get; private set; }
		public string LogicalName { get; private set; }
		public string SettingLogicalName { get; private set; }
		public Microsoft.ConfigurationManagement.DesiredConfigurationManagement.ConfigurationItemSettingMethodType MethodType { get; set; }

		public override string ToString()
		{
			return SettingLogicalName;
		}
	}
}

namespace Microsoft.SystemsManagementServer.DesiredConfigurationManagement.Rules
{
	public enum NoncomplianceSeverity
	{
		None,
		Information
	}

	public class LocalizedText
	{
		public string Text { get; set; }
	}

	public class Annotation
	{
		public Annotation()
		{
			DisplayName = new LocalizedText();
		}

		public LocalizedText DisplayName { get; private set; }
	}

	public class Rule
	{
		public Rule(string id, NoncomplianceSeverity severity, Annotation annotation, ExpressionBase expression)
		{
			Id = id;
			Severity = severity;
			Annotation = annotation;
			Expression = expression;
		}

		public string Id { get; private set; }
		public NoncomplianceSeverity Severity { get; private set; }
		public Annotation Annotation { get; set; }
		public ExpressionBase Expression { get; private set; }
	}
}

namespace Microsoft.ConfigurationManagement.DesiredConfigurationManagement.ExpressionOperators
{
	public enum ExpressionOperator
	{
		IsEquals,
		OneOf
	}
}

namespace Microsoft.ConfigurationManagement.DesiredConfigurationManagement
{
	public enum ConfigurationItemSettingSourceType
	{
		Registry
	}

	public enum ConfigurationItemSettingMethodType
	{
		Value
	}

	public enum RegistryRootKey
	{
		LocalMachine
	}

	public class RegistrySetting
	{
		public RegistrySetting(object owner)
		{
			LogicalName = "RegSetting_" + Guid.NewGuid().ToString();
			SourceType = ConfigurationItemSettingSourceType.Registry;
		}

		public string LogicalName { get; private set; }
		public ConfigurationItemSettingSourceType SourceType { get; private set; }
		public RegistryRootKey RootKey { get; set; }
		public string Key { get; set; }
		public string ValueName { get; set; }
		public bool Is64Bit { get; set; }
		public bool CreateMissingPath { get; set; }
		public DataType SettingDataType { get; set; }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, @"{0}\{1}\{2}", RootKey, Key, ValueName);
		}
	}
}
