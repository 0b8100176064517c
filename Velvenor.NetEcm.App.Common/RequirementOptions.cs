using System;
using System.Collections.Generic;
using System.Linq;

namespace Velvenor.NetEcm.App.Common
{
    public class RequirementOption
    {
        public string Value { get; set; }
        public string Name { get; set; }
        public bool Selected { get; set; }

        /// <summary>
        /// Copies every field, so the clone's Selected state matches and it compares equal to the
        /// source.
        /// </summary>
        public RequirementOption Clone()
        {
            return new RequirementOption { Value = Value, Name = Name, Selected = Selected };
        }

        /// <summary>
        /// Equality and hashing use Name only; Value and Selected are ignored, so a set keeps one
        /// option per Name. Name must be non-null and unchanged while in a set.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }

            if (obj == null)
            {
                return false;
            }

            RequirementOption requirementOption = obj as RequirementOption;

            if (requirementOption == null)
            {
                return false;
            }

            bool equals = Name.Equals(requirementOption.Name);
            return equals;
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }
    }

    public class RequirementOptionsSet : HashSet<RequirementOption>
    {
        public RequirementOption SelectedOption
        {
            get
            {
                // Returns null when nothing is selected.
                return this.Where(x => x.Selected).FirstOrDefault();
            }
        }

        public void Select(RequirementOption selectedOption)
        {
            foreach(RequirementOption requirementOption in this)
            {
                // Deselects every option except one whose Name matches; passing null clears all
                // selections.
                requirementOption.Selected = requirementOption.Equals(selectedOption);
            }
        }

        public RequirementOptionsSet Clone() 
        {
            var requirementOptions = new RequirementOptionsSet();

            foreach (RequirementOption requirementOption in this)
            {
                requirementOptions.Add(requirementOption.Clone());
            }

            return requirementOptions;
        }
    }
}
