// Stand-in for the ConfigMgr SDK's management provider (ManagementProvider, WqlQueryEngine): only the
// types and members that Velvenor.NetEcm.App.Sccm calls. Instead of a site server's WMI provider it
// keeps one site's objects in an XML file per host name (see SiteStore), so what one run registers
// the next run finds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Microsoft.ConfigurationManagement.ManagementProvider
{
	public class SmsException : Exception
	{
		public SmsException(string message) : base(message) { }
	}

	public class SmsNamedValuesDictionary : Dictionary<string, object>
	{
	}

	/// <summary>One value of a site object; stored as text (arrays as a list of texts).</summary>
	public class ResultProperty
	{
		internal object Raw;

		public string StringValue
		{
			get { return Raw == null ? null : Raw is string[] ? string.Join(",", (string[])Raw) : (string)Raw; }
			set { Raw = value; }
		}

		public int IntegerValue
		{
			get { return string.IsNullOrEmpty(StringValue) ? 0 : int.Parse(StringValue, CultureInfo.InvariantCulture); }
			set { Raw = value.ToString(CultureInfo.InvariantCulture); }
		}

		public bool BooleanValue
		{
			get { return string.Equals(StringValue, "True", StringComparison.OrdinalIgnoreCase); }
			set { Raw = value ? "True" : "False"; }
		}

		public DateTime DateTimeValue
		{
			get { return DateTime.Parse(StringValue, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind); }
			set { Raw = value.ToString("o", CultureInfo.InvariantCulture); }
		}

		public string[] StringArrayValue
		{
			get { return Raw as string[] ?? new string[0]; }
			set { Raw = value; }
		}

		public int[] IntegerArrayValue
		{
			get { return StringArrayValue.Select(x => int.Parse(x, CultureInfo.InvariantCulture)).ToArray(); }
			set { Raw = value.Select(x => x.ToString(CultureInfo.InvariantCulture)).ToArray(); }
		}
	}

	public interface IResultObject : IEnumerable, IDisposable
	{
		ResultProperty this[string name] { get; }

		IResultObject Properties { get; }

		void Put();

		void Get();

		IResultObject ExecuteMethod(string methodName, Dictionary<string, object> parameters);
	}
}

namespace Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine
{
	/// <summary>One object of the site (an instance of a class such as SMS_Collection).</summary>
	public class WqlResultObject : IResultObject
	{
		private readonly SiteStore store;

		internal WqlResultObject(SiteStore store, string className)
		{
			this.store = store;
			ClassName = className;
			Values = new Dictionary<string, ResultProperty>(StringComparer.OrdinalIgnoreCase);
		}

		internal string ClassName { get; private set; }

		internal Dictionary<string, ResultProperty> Values { get; private set; }

		public ResultProperty this[string name]
		{
			get
			{
				ResultProperty property;
				if (!Values.TryGetValue(name, out property))
				{
					property = new ResultProperty();
					Values[name] = property;
				}
				return property;
			}
		}

		public IResultObject Properties
		{
			get { return this; }
		}

		public void Put()
		{
			store.Put(this);
		}

		/// <summary>
		/// Empty in this stub, whereas the SDK's Get reloads the object's properties from the
		/// provider.
		/// </summary>
		public void Get()
		{
		}

		public IResultObject ExecuteMethod(string methodName, Dictionary<string, object> parameters)
		{
			return store.ExecuteInstanceMethod(this, methodName, parameters);
		}

		public IEnumerator GetEnumerator()
		{
			yield return this;
		}

		public void Dispose()
		{
		}
	}

	/// <summary>The objects a query found.</summary>
	public class WqlQueryResultsObject : IResultObject
	{
		private readonly List<WqlResultObject> results;

		internal WqlQueryResultsObject(IEnumerable<WqlResultObject> results)
		{
			this.results = results.ToList();
		}

		public ResultProperty this[string name]
		{
			get { throw new SmsException("a query result has no properties"); }
		}

		public IResultObject Properties
		{
			get { return this; }
		}

		public void Put()
		{
			throw new SmsException("a query result can't be stored");
		}

		public void Get()
		{
		}

		public IResultObject ExecuteMethod(string methodName, Dictionary<string, object> parameters)
		{
			throw new SmsException("a query result has no methods");
		}

		public IEnumerator GetEnumerator()
		{
			return results.GetEnumerator();
		}

		public void Dispose()
		{
		}
	}

	public class QueryProcessor
	{
		private static readonly Regex Select = new Regex(@"^\s*SELECT\s+\*\s+FROM\s+(\w+)\s*(?:WHERE\s+(.*))?$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
		private static readonly Regex Condition = new Regex(@"^\s*(\w+)\s*=\s*'((?:\\.|[^'\\])*)'\s*(?:AND\b|$)", RegexOptions.IgnoreCase);

		private readonly WqlConnectionManager connection;

		internal QueryProcessor(WqlConnectionManager connection)
		{
			this.connection = connection;
		}

		/// <summary>Runs <c>SELECT * FROM class [WHERE p='v' AND …]</c>, compared without regard to case.</summary>
		public IResultObject ExecuteQuery(string query)
		{
			// The SDK passes any WQL text to the provider, but here every other query form throws
			// SmsException.
			var match = Select.Match(query);
			if (!match.Success)
			{
				throw new SmsException("unsupported query: " + query);
			}

			var conditions = new List<KeyValuePair<string, string>>();
			string rest = match.Groups[2].Value.Trim();
			while (rest.Length > 0)
			{
				var condition = Condition.Match(rest);
				if (!condition.Success)
				{
					throw new SmsException("unsupported condition: " + rest);
				}
				conditions.Add(new KeyValuePair<string, string>(condition.Groups[1].Value, Regex.Replace(condition.Groups[2].Value, @"\\(.)", "$1")));
				rest = rest.Substring(condition.Length).Trim();
			}

			var results = connection.Store.Objects(match.Groups[1].Value)
				.Where(o => conditions.All(c => string.Equals(o[c.Key].StringValue, c.Value, StringComparison.OrdinalIgnoreCase)));
			return new WqlQueryResultsObject(results);
		}
	}

	public class WqlConnectionManager : IDisposable
	{
		private readonly SmsNamedValuesDictionary namedValues;

		public WqlConnectionManager(SmsNamedValuesDictionary namedValues)
		{
			this.namedValues = namedValues;
			QueryProcessor = new QueryProcessor(this);
		}

		public QueryProcessor QueryProcessor { get; private set; }

		internal SiteStore Store { get; private set; }

		public bool Connect(string server)
		{
			Store = SiteStore.Open(server);
			namedValues["ProviderLocation"] = string.Format(CultureInfo.InvariantCulture, @"\\{0}\ROOT\sms:SMS_ProviderLocation", server);
			namedValues["ProviderMachineName"] = server;
			namedValues["Connection"] = string.Format(CultureInfo.InvariantCulture, @"\\{0}\root\sms\site_{1}", server, Store.SiteCode);
			namedValues["ConnectedSiteCode"] = Store.SiteCode;
			namedValues["ServerName"] = server;
			namedValues["SiteName"] = Store.SiteName;
			namedValues["ConnectedServerVersion"] = Store.Version;
			namedValues["BuildNumber"] = Store.BuildNumber;
			return true;
		}

		/// <summary>
		/// This stub ignores the user name and password, which the SDK uses to authenticate the
		/// connection to the provider.
		/// </summary>
		public bool Connect(string server, string userName, string password)
		{
			return Connect(server);
		}

		public void Close()
		{
			Store = null;
		}

		public void Dispose()
		{
			Close();
		}

		public IResultObject CreateInstance(string className)
		{
			return new WqlResultObject(Store, className);
		}

		/// <summary>Gets one object by its path, as <c>Class.Key='value'</c>.</summary>
		public IResultObject GetInstance(string objectPath)
		{
			var match = Regex.Match(objectPath, @"^(\w+)\.(\w+)='(.*)'$");
			if (!match.Success)
			{
				throw new SmsException("invalid object path: " + objectPath);
			}

			string className = match.Groups[1].Value == "SMS_DistributionPointGroup" ? "SMS_DPGroupInfo" : match.Groups[1].Value;
			var found = Store.Objects(className).FirstOrDefault(o => string.Equals(o[match.Groups[2].Value].StringValue, match.Groups[3].Value, StringComparison.OrdinalIgnoreCase));
			if (found == null)
			{
				throw new SmsException("object not found: " + objectPath);
			}
			return found;
		}

		/// <summary>Runs a static method of a class; the stand-in knows SMS_ObjectContainerItem.MoveMembers.</summary>
		public IResultObject ExecuteMethod(string className, string methodName, Dictionary<string, object> parameters)
		{
			// Any other class or method throws here, whereas the SDK runs whatever static method
			// the provider's class defines. In this stub the call always returns null.
			if (className != "SMS_ObjectContainerItem" || methodName != "MoveMembers")
			{
				throw new SmsException(string.Format(CultureInfo.InvariantCulture, "method {0}.{1} not supported", className, methodName));
			}

			Store.MoveMembers((string[])parameters["InstanceKeys"], (int)parameters["ObjectType"], (int)parameters["TargetContainerNodeID"]);
			return null;
		}
	}
}
