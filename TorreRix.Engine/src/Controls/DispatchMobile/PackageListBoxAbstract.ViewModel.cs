using System.Collections.Generic;
using System.Linq;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.ViewModels.DispatchMobile;

namespace TorreRix.Engine.Controls.DispatchMobile
{
	public abstract partial class PackageListBoxAbstract
	{
		private List<PackageViewModel> GetSelectedItems()
		{
			ViewModel selected = GetSelectedItem();
			return selected == null ? new List<PackageViewModel>() : new List<PackageViewModel> { selected };
		}

		/// <summary>
		/// Files the package under the address of its transport's current step (pickup until the
		/// transport is picked up, then delivery); a package whose transport is not in the driver's
		/// cache is left out.
		/// </summary>
		private void BuildPackageByAddressDictionary(WorkflowContext workflowContext, Package package, UnHandledPackagesByAddressTable table)
		{
			Mission mission = MobileDispatchHelpers.GetDriverContext(workflowContext)?.Cache?.Ordres?.Get(package.TransportId);
			Point point = mission == null ? null : MissionHistoryQueries.GetCurrentPoint(mission);
			if (point == null)
				return;

			string key = AddressConverter.ComputeHashCode(point);
			if (!table.Addresses.ContainsKey(key))
			{
				table.Addresses.Set(key, point);
				table.PackageByAddresses.Set(key, new List<Package>());
			}

			table.PackageByAddresses.Get(key).Add(package);
		}

		/// <summary>
		/// The packages announced at the waypoint that no package of the waypoint has handled yet,
		/// that is, the ones still planned for delivery.
		/// </summary>
		private void GetWaypointPackageToDeliverViewModels(WayPoint wp, ICollection<ViewModel> viewModels, WorkflowContext workflowContext)
		{
			if (wp.AnnouncedPackages == null)
				return;

			foreach (WayPointAnnouncedPackage announced in wp.AnnouncedPackages)
			{
				if (wp.Packages != null && wp.Packages.Any(item => item.Barcode == announced.Barcode))
					continue;

				viewModels.Add(new ViewModel(this.AfficherEntete, SourceColisageEnum.PointDePassage, wp, announced, 1, workflowContext));
			}
		}

		/// <summary>
		/// One line of the package list: a package of a transport or of a tracked point, or a
		/// header line (no package, custom text).
		/// </summary>
		public sealed class ViewModel : PackageViewModel
		{
			internal ViewModel(SourceColisageEnum source, Package pkg, string customHeader, WorkflowContext workflowContext)
				: base(source, pkg, customHeader, workflowContext)
			{
			}

			/// <summary>
			/// A package of a transport shown under the given text; like the other overloads, the
			/// header flag only keeps the signature apart.
			/// </summary>
			internal ViewModel(bool header, SourceColisageEnum source, string customHeader, Package pkg, WorkflowContext workflowContext)
				: base(source, pkg, customHeader, workflowContext)
			{
			}

			internal ViewModel(bool header, SourceColisageEnum source, Package pkg, MissionViewModel.MissionViewModelParameters viewModelParameters, WorkflowContext workflowContext)
				: base(header, source, pkg, viewModelParameters, workflowContext)
			{
			}

			internal ViewModel(bool header, SourceColisageEnum source, Mission m, Package pkg, WorkflowContext workflowContext)
				: base(header, source, m, pkg, workflowContext)
			{
			}

			internal ViewModel(bool header, SourceColisageEnum source, WayPointPackage pkg, WorkflowContext workflowContext)
				: base(header, source, pkg, workflowContext)
			{
			}

			internal ViewModel(bool header, SourceColisageEnum source, WayPoint wp, WayPointPackage pkg, int count, WorkflowContext workflowContext)
				: base(header, source, wp, pkg, count, workflowContext)
			{
			}

			internal ViewModel(bool header, SourceColisageEnum source, WayPoint wp, WayPointAnnouncedPackage pkg, int count, WorkflowContext workflowContext)
				: base(header, source, wp, pkg, count, workflowContext)
			{
			}
		}
	}
}
