using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using TorreRix.Engine.Actions;
using TorreRix.Engine.Business.Models;
using TorreRix.Engine.Business.Models.Dispatch.Mobile;
using TorreRix.Engine.Business.Services;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods.Flow;
using TorreRix.Engine.ExtensionMethods.Dispatch;
using TorreRix.Engine.Interfaces.Controls;
using TorreRix.Engine.ViewModels;
using Newtonsoft.Json;

#pragma warning disable 1591

namespace TorreRix.Engine.Controls.DispatchMobile
{
    /// <summary>
    /// Classe <see cref="AbsenceTypeListBoxAbstract"/> : 
    /// Un contrôle mobile "Choix Type d'absence" est lié au code affaire d’un client pour récupérer les codes types d’absence existants associés en version mobile
    /// </summary>
    public abstract partial class AbsenceTypeListBoxAbstract : BusinessListBoxAbstract
    {
        /// <summary>
        /// The list items are built at run time, so they are excluded from both XML and JSON
        /// settings.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public override IList ViewModels { get; protected set; }

        /// <summary>
        /// The bound business element is fixed to the absence type code and cannot be configured.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public override ElementMetierEnum BusinessObject => ElementMetierEnum.CodeTypeAbsence;
    }
}
