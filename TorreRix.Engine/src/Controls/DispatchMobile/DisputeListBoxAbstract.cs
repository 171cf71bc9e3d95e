/*
 * Supplies the abstract base for a business list box that keeps its item list in a private field
 * behind an overridden ViewModels property and always reports ElementMetierEnum.CodeLitige as its
 * business object.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

using TorreRix.Engine;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Controls.DispatchMobile;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.Request;
using TorreRix.Engine.Core.Request.DispatchMobile;
using TorreRix.Engine.Enums;
using TorreRix.Engine.Interfaces.DispatchMobile;
using TorreRix.Engine.RequestAndOperation;
using TorreRix.Engine.ViewModels.DispatchMobile;

using Newtonsoft.Json;

namespace TorreRix.Engine.Controls.DispatchMobile
{
    public abstract partial class DisputeListBoxAbstract : BusinessListBoxAbstract
    {
        private IList listContact;

        /// <summary>
        /// Both overrides carry JsonIgnore and XmlIgnore, so neither the item list nor the business
        /// object is written out with the control's serialized definition.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        public override IList ViewModels
        {
            get
            {
                return this.listContact;
            }
            protected set
            {
                this.listContact = value;
            }
        }
        [JsonIgnore]
        [XmlIgnore]
        public override ElementMetierEnum BusinessObject
        {
            get { return ElementMetierEnum.CodeLitige;}
        }
    }
}
