using System;
using System.ComponentModel;
using Velvenor.NetEcm.App.Common;
using Velvenor.NetEcm.Licensing.Common;

namespace Velvenor.NetEcm.App
{
    [DefaultProperty("IsValid")]
    internal class LicenseInfo
    {
        [GlobalizedCategory("Data")]
        [ReadOnly(true)]
        [GlobalizedDescription("DescriptionComponentType")]
        public ComponentType ComponentType {get; set;}

        [GlobalizedCategory("Data")]
        [ReadOnly(true)]
        [GlobalizedDescription("DescriptionEditionType")]
        public EditionType EditionType {get; set;}

        [GlobalizedCategory("Data")]
        [ReadOnly(true)]
        [GlobalizedDescription("DescriptionPublisher")]
        public string Publisher {get; set;}

        [GlobalizedCategory("Misc")]
        [ReadOnly(true)]
        [GlobalizedDescription("DescriptionAuthor")]
        public string Author {get; set;}

        [GlobalizedCategory("Misc")]
        [ReadOnly(true)]
        [GlobalizedDescription("DescriptionDateCreated")]
        public DateTime DateCreated {get; set;}

        [GlobalizedCategory("Data")]
        [ReadOnly(true)]
        [GlobalizedDescription("DescriptionLicenseStart")]
        public DateTime LicenseStart {get; set;}

        [GlobalizedCategory("Data")]
        [ReadOnly(true)]
        [GlobalizedDescription("DescriptionLicenseEnd")]
        public DateTime LicenseEnd {get; set;}

        [GlobalizedCategory("Data")]
        [ReadOnly(true)]
        [GlobalizedDescription("DescriptionLicensedTo")]
        public string LicensedTo {get; set;}

        [GlobalizedCategory("Misc")]
        [ReadOnly(true)]
        [Browsable(false)]
        public SoftwareVersion SoftwareVersion {get; set;}

        [GlobalizedCategory("Data")]
        [ReadOnly(true)]
        [Browsable(false)]
        public int IntValueNumSites {get; set;}

        [GlobalizedCategory("Data")]
        [ReadOnly(true)]
        [GlobalizedDescription("DescriptionNumSites")]
        public string NumSites { get; set; }

        [GlobalizedCategory("Data")]
        [ReadOnly(true)]
        [Browsable(false)]
        public int IntValueNumApps {get; set;}

        [GlobalizedCategory("Data")]
        [ReadOnly(true)]
        [GlobalizedDescription("DescriptionNumApplications")]
        public string NumApps { get; set; }

        [GlobalizedCategory("Data")]
        [ReadOnly(true)]
        [GlobalizedDescription("DescriptionIsValid")]
        public bool IsValid { get; set; }
    }
}
