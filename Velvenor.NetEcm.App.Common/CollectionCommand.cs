/*
 * Describes one collection a deployment targets: most settings are fixed by the constructor, while
 * two mutable flags are reached through one grid column whose meaning depends on IsNew.
 */
namespace Velvenor.NetEcm.App.Common
{
	public class CollectionCommand
	{
		public CollectionCommand(CollectionType collectionType, bool isRequired, string collectionName,
			CollectionAction action, bool notifyUser, bool wolEnabled)
		{
			CollectionType = collectionType;
			IsRequired = isRequired;
			CollectionName = collectionName;
			Action = action;
			NotifyUser = notifyUser;
			WolEnabled = wolEnabled;
		}

		public CollectionType CollectionType { get; private set; }
		public string CollectionName { get; private set; }
		public bool ForceDeploy { get; set; }
		public bool IsNew { get; set; }
		public bool IsRequired { get; private set; }
		public bool CreateCollection { get; set; }
		public CollectionAction Action { get; private set; }
		public bool NotifyUser { get; private set; }
		public bool WolEnabled { get; private set; }

		/// <summary>
		/// New collections show the create-and-assign text; existing ones show the deploy text.
		/// </summary>
		public string GridActionText
		{
			get
			{
				if (IsNew)
					return LanguageManager.GetString(MLExpression.CreateAndAssignCollection);

				return LanguageManager.GetString(MLExpression.DeployApplication);
			}
		}

		/// <summary>
		/// When IsNew is true the grid checkbox reads and writes CreateCollection, otherwise
		/// ForceDeploy, so changing IsNew after binding switches which flag the checkbox edits.
		/// </summary>
		public bool GridActionValue
		{
			get
			{
				if (IsNew)
					return CreateCollection;

				return ForceDeploy;
			}
			set
			{
				if (IsNew)
					CreateCollection = value;
				else
					ForceDeploy = value;
			}
		}

		/// <summary>
		/// Always the inverse of IsNew.
		/// </summary>
		public bool Exists
		{
			get { return !IsNew; }
		}
	}
}
