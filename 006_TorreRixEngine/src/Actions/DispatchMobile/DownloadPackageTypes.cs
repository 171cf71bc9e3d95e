using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Extensions;
using TorreRix.Engine.Extensions;
using TorreRix.Engine.Interfaces.Actions;
using TorreRix.Engine.Resources;
using TorreRix.Engine.ViewModels.DispatchMobile;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    /// <summary>
    /// Download <see cref="IList{T}" /> of <see cref="PackageTypeViewModel" /> objects.
    /// </summary>
    [XmlRoot("DownloadPackageTypes", Namespace = "", IsNullable = false)]
    public sealed class DownloadPackageTypes :
        ProcessAction,
        IDownloadDataAction,
        IWaitScreenAction
    {
        /// <summary>
        /// Ids are kept as one merged string of Int32 values rather than a list.
        /// </summary>
        private string _ids;

        /// <summary>
        /// Gets or sets a <see cref="string" /> merged identity list
        /// of <see cref="Int32" /> objects.
        /// </summary>
        [XmlAttribute]
        public string Ids
        {
            get { return _ids; }
            set { _ids = value; }
        }

        /// <summary>
        /// These members carry no XmlAttribute, so the serializer writes them as child elements
        /// rather than attributes.
        /// </summary>
        public string OnDownloadSucceeded { get; set; }

        public string OnNoResult { get; set; }

        public bool AppendResultsOnIterator { get; set; }
    }
}
