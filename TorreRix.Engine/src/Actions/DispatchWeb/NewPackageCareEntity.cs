/*
 * Registers a single package for care on DispatchWeb. RunCore replaces tags in each attribute,
 * parses the group and pickup address ids to ints, and fills one PackageCare. It then sends that
 * package inside a one-item CreatePackagesCareRequest. The send's response is the action's result,
 * with no follow-up action chained.
 */
using TorreRix.Engine.Interfaces.Actions;
using System.Xml.Serialization;
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.API.DispatchWeb.Request;
using TorreRix.Engine.API.DispatchWeb.Response;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine.Actions.DispatchWeb
{
  /// <summary>
  /// Read from a NewPackageCareEntity element in no namespace.
  /// </summary>
  [XmlRoot("NewPackageCareEntity", Namespace = "", IsNullable = false)]
  public sealed class NewPackageCareEntity : ProcessAction, IWaitScreenAction
  {
    /// <summary>
    /// After tag replacement this becomes the PackageCode of the package.
    /// </summary>
    [XmlAttribute]
    public string Barcode
    {
      get
      {
        return this.barcode;
      }
      set
      {
        this.barcode = value;
      }
    }

    /// <summary>
    /// A string so it can hold tags; it is parsed to an int after replacement, as is
    /// PickupAddressId.
    /// </summary>
    [XmlAttribute]
    public string IdRegularServicesGroup
    {
      get
      {
        return this.idRegularServicesGroup;
      }
      set
      {
        this.idRegularServicesGroup = value;
      }
    }

    [XmlAttribute]
    public string CustomerCode
    {
      get
      {
        return this.customerCode;
      }
      set
      {
        this.customerCode = value;
      }
    }

    [XmlAttribute]
    public string PickupAddressId
    {
      get
      {
        return this.pickupAddressId;
      }
      set
      {
        this.pickupAddressId = value;
      }
    }

    /// <summary>
    /// The external codes stay strings and are sent after tag replacement only, without parsing.
    /// </summary>
    [XmlAttribute]
    public string PickupAddressExternalCode
    {
      get
      {
        return this.pickupAddressExternalCode;
      }
      set
      {
        this.pickupAddressExternalCode = value;
      }
    }

    [XmlAttribute]
    public string DeliveryAddressExternalCode
    {
      get
      {
        return this.deliveryAddressExternalCode;
      }
      set
      {
        this.deliveryAddressExternalCode = value;
      }
    }

    private string barcode;

    private string idRegularServicesGroup;

    private string customerCode;

    private string pickupAddressId;

    private string pickupAddressExternalCode;

    private string deliveryAddressExternalCode;

      internal override IWorkflowResponse RunCore(WorkflowContext context)
      {
          // The package (barcode and addresses, tags replaced) is registered for care on DispatchWeb.
          PackageCare package = new PackageCare
          {
              PackageCode = WorkflowEngine.ReplaceTagsInternal(context, this.Barcode, this.DataSource),
              IdRegularServicesGroup = ParsingTools.ParseInt32(WorkflowEngine.ReplaceTagsInternal(context, this.IdRegularServicesGroup, this.DataSource), true, context),
              CustomerCode = WorkflowEngine.ReplaceTagsInternal(context, this.CustomerCode, this.DataSource),
              PickupAddressId = ParsingTools.ParseInt32(WorkflowEngine.ReplaceTagsInternal(context, this.PickupAddressId, this.DataSource), true, context),
              PickupAddressExternalCode = WorkflowEngine.ReplaceTagsInternal(context, this.PickupAddressExternalCode, this.DataSource),
              DeliveryAddressExternalCode = WorkflowEngine.ReplaceTagsInternal(context, this.DeliveryAddressExternalCode, this.DataSource)
          };
          // The request always holds exactly one package, and the wait-screen argument is fixed at
          // false here. Success or failure of the send goes straight back to the caller.
          return DispatchWebRequests.Send<ResponseType>(new CreatePackagesCareRequest { Packages = new List<PackageCare> { package } }, false, context);
      }
  }
}
