/*
 * A named custom requirement backed by a registry entry and a set of options. Its identity, for
 * equality and hashing, is its Name alone.
 */
namespace Velvenor.NetEcm.App.Common
{
	public class CustomRequirement
	{
		/// <summary>
		/// Created once in the constructor and exposed read-only, so callers can change its
		/// contents but never replace it.
		/// </summary>
		private RequirementOptionsSet options;

		public CustomRequirement()
		{
			options = new RequirementOptionsSet();
		}

		public string Name { get; set; }
		public RegistryEntry RegistryEntry { get; set; }
		public RequirementOptionsSet Options
		{
			get { return options; }
		}
		public bool Is64Bit { get; set; }
		public bool IsRequired { get; set; }

		/// <summary>
		/// RegistryEntry is copied through its own Clone, which throws if it is null. The new
		/// option set is filled from a clone of this one's.
		/// </summary>
		public CustomRequirement Clone()
		{
			var value = new CustomRequirement
			{
				Name = this.Name,
				RegistryEntry = this.RegistryEntry.Clone(),
				Is64Bit = this.Is64Bit,
				IsRequired = this.IsRequired
			};

			value.Options.UnionWith(this.Options.Clone());

			return value;
		}

		/// <summary>
		/// Only Name is compared; a null Name here, or in GetHashCode, throws
		/// NullReferenceException.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (ReferenceEquals(this, obj))
				return true;

			if (obj == null)
				return false;

			var x = obj as CustomRequirement;

			if (x == null)
				return false;

			return Name.Equals(x.Name);
		}

		public override int GetHashCode()
		{
			return Name.GetHashCode();
		}
	}
}
