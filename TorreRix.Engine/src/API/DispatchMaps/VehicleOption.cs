using System;
using System.Linq;
using Newtonsoft.Json;

namespace TorreRix.Engine.API.DispatchMaps
{
    /// <summary>
    /// Routing options for one vehicle. Every member is nullable or a reference type, so a new
    /// instance carries no option at all, and null means "not given" rather than zero.
    /// </summary>
    internal class VehicleOption
    {
        //
        //     Type of vehicle
        //
        //     Remarks:
        //         Allowed values: CAR (Car (light vehicle)), VAN (Van), TRU (Truck up to 3.5t),
        //         TRL (Truck up to max allowed weight), COM (Commercial vehicle), HAZ (Commercial
        //         hazardous goods vehicle), MOT (Motorcycle), BIK (Bicycle), CAM (Camper), BUS
        //         (Bus ), PED (Pedestrian)
        internal enum eVehicleType
        {
            /// <summary>
            /// Numbering starts at 1, so the default value 0 is not a named member. Keep the
            /// existing numbers, because any numeric form of a stored or sent value depends on
            /// them.
            /// </summary>
            CAR = 1,
            VAN = 2,
            TRU = 3,
            TRL = 4,
            COM = 5,
            HAZ = 6,
            MOT = 7,
            BIK = 8,
            CAM = 9,
            BUS = 10,
            PED = 11
        }

        //
        //     Emission technology
        //
        //     Remarks:
        //         Allowed values: NONE (None), EGR (Exhaust Gas Recirculation), SCR (Selective
        //         Catalytic Reduction)
        internal enum eEmissionTechnology
        {
            /// <summary>
            /// Starts at 1 like the other enums here, so 0 never names a technology. Unset is
            /// expressed by the nullable property, not by a member.
            /// </summary>
            NONE = 1,
            EGR = 2,
            SCR = 3
        }

        //
        //     Type of fuel
        //
        //     Remarks:
        //         Allowed values: DIESEL (Diesel oil), EUROSUPER (Eurosuper 95), COMPRESSED_NATURAL_GAS
        //         (Compressed natural gas), LIQUEFIED_PETROLEUM_GAS (Liquefied petroleum gas),
        //         E85_ETHANOL (E85/Ethanol (ethyletic alcohol) fuel)
        internal enum eFuelType
        {
            /// <summary>
            /// Keep these numbers fixed, because reordering or renumbering would change the meaning
            /// of any value already held as a number.
            /// </summary>
            DIESEL = 1,
            EUROSUPER = 2,
            COMPRESSED_NATURAL_GAS = 3,
            LIQUEFIED_PETROLEUM_GAS = 4,
            E85_ETHANOL = 5
        }

        /// <summary>
        /// Speeds are whole metres per second, so fractions cannot be held. For example, 14 m/s is
        /// 50.4 km/h and the upper bound of 37 m/s is about 133 km/h. MinSpeed is expected not to
        /// exceed MaxSpeed, but nothing here enforces it.
        /// </summary>
        internal class SpeedProfil
        {
            //
            //     Maximum speed
            //
            //     Remarks:
            //         Unit: Meters per second Valid range: 0 - 37.
            public int MaxSpeed { get; set; }

            //
            //     Minimum speed
            //
            //     Remarks:
            //         Unit: Meters per second Valid range: 0 - 37.
            public int MinSpeed { get; set; }
        }

        //
        //     Type of vehicle.
        //
        //     Remarks:
        //         Truck, car or any other kind of vehicle. Affects on the speed, possibilities,
        //         toll roads avoidance options and allowed roads. Allowed values are CAR (Car
        //         (light vehicle)), VAN (Van), TRU (Truck up to 3.5t), TRL (Truck up to max allowed
        //         weight), COM (Commercial vehicle), HAZ (Commercial hazardous goods vehicle),
        //         MOT (Motorcycle), BIK (Bicycle), CAM (Camper), BUS(Bus), PED(Pedestrian) . Default
        //         value is CAR. Convection label: TransportationMode..
        public eVehicleType? Vehicletype { get; set; }

        //
        //     Catographer service profil
        //
        //     Remarks:
        //         Allowed values are SHORTEST (The fastest route is calculated. No speed limits.),
        //         REALTIME (Traffic probabilities and incidents are taken into account.), BALANCED
        //         (TBD),ECONOMIC (Route for commercial vehicle are calculated.) Description is
        //         fetched from HERE API Reference. Default value is SHORTEST.
        public string CartographerProfil { get; set; }

        //
        //     Vehicle travel speed depending on road type
        //
        //     Remarks:
        //         When speed profiles are set, it affects vehicles speed used by the calculation
        //         instead of the default speeds. Available speed profiles must have the defined
        //         minimum and maximum speed. For occurence of minimum speed wherever possible,
        //         and for the maximum the speed limit must be respected. Wherever the maximum
        //         speed is exceeded, penalty calculation will be triggered which is not linear
        //         with speed.
        public SpeedProfil SpeedOnCityStreets { get; set; }

        //
        //     Vehicle travel speed depending on road type
        //
        //     Remarks:
        //         When speed profiles are set, it affects vehicles speed used by the calculation
        //         instead of the default speeds. Available speed profiles must have the defined
        //         minimum and maximum speed. For occurence of minimum speed wherever possible,
        //         and for the maximum the speed limit must be respected. Wherever the maximum
        //         speed is exceeded, penalty calculation will be triggered which is not linear
        //         with speed.
        public SpeedProfil SpeedOnCycleLanesAndWalways { get; set; }

        //
        //     Vehicle travel speed depending on road type
        //
        //     Remarks:
        //         When speed profiles are set, it affects vehicles speed used by the calculation
        //         instead of the default speeds. Available speed profiles must have the defined
        //         minimum and maximum speed. For occurence of minimum speed wherever possible,
        //         and for the maximum the speed limit must be respected. Wherever the maximum
        //         speed is exceeded, penalty calculation will be triggered which is not linear
        //         with speed.
        public SpeedProfil SpeedOnCountryRoad { get; set; }

        //
        //     Vehicle travel speed depending on road type
        //
        //     Remarks:
        //         When speed profiles are set, it affects vehicles speed used by the calculation
        //         instead of the default speeds. Available speed profiles must have the defined
        //         minimum and maximum speed. For occurence of minimum speed wherever possible,
        //         and for the maximum the speed limit must be respected. Wherever the maximum
        //         speed is exceeded, penalty calculation will be triggered which is not linear
        //         with speed.
        public SpeedProfil SpeedOnDrivableButNormallyBlockedRoads { get; set; }

        //
        //     Vehicle travel speed depending on road type
        //
        //     Remarks:
        //         When speed profiles are set, it affects vehicles speed used by the calculation
        //         instead of the default speeds. Available speed profiles must have the defined
        //         minimum and maximum speed. For occurence of minimum speed wherever possible,
        //         and for the maximum the speed limit must be respected. Wherever the maximum
        //         speed is exceeded, penalty calculation will be triggered which is not linear
        //         with speed.
        public SpeedProfil SpeedOnHighway { get; set; }

        //
        //     Vehicle travel speed depending on road type
        //
        //     Remarks:
        //         When speed profiles are set, it affects vehicles speed used by the calculation
        //         instead of the default speeds. Available speed profiles must have the defined
        //         minimum and maximum speed. For occurence of minimum speed wherever possible,
        //         and for the maximum the speed limit must be respected. Wherever the maximum
        //         speed is exceeded, penalty calculation will be triggered which is not linear
        //         with speed.
        public SpeedProfil SpeedOnMotorWay { get; set; }

        //
        //     Vehicle travel speed depending on road type
        //
        //     Remarks:
        //         When speed profiles are set, it affects vehicles speed used by the calculation
        //         instead of the default speeds. Available speed profiles must have the defined
        //         minimum and maximum speed. For occurence of minimum speed wherever possible,
        //         and for the maximum the speed limit must be respected. Wherever the maximum
        //         speed is exceeded, penalty calculation will be triggered which is not linear
        //         with speed. In: pedestrian: 1.39 (min), 1.39 (max) In: bicycle: 4.17 (min),
        //         5.56 (max) In: agriculture: 13.89 (min ), 13.89 (max) In: delivery: 13.89 (min),
        //         13.89 (max) Out: carShare: 31.94 (min), 48.61 (max) Out: taxi: 31.94 (min),
        //         48.61 (max) Out: privateBus: 31.94 (min), 48.61 (max) Out: busUrban: 31.94 (min),
        //         48.61 (max) Out: busIntercity: 31.94 (min), 48.61 (max)
        public SpeedProfil SpeedOnResidentialStreets { get; set; }

        //
        //     Vehicle travel speed depending on road type
        //
        //     Remarks:
        //         When speed profiles are set, it affects vehicles speed used by the calculation
        //         instead of the default speeds. Available speed profiles must have the defined
        //         minimum and maximum speed. For occurence of minimum speed wherever possible,
        //         and for the maximum the speed limit must be respected. Wherever the maximum
        //         speed is exceeded, penalty calculation will be triggered which is not linear
        //         with speed. In: pedestrian: 1.39 (min), 1.39 (max) In: bicycle: 4.17 (min),
        //         5.56 (max) In: agriculture: 13.89 (min ), 13.89 (max) In: delivery: 13.89 (min),
        //         13.89 (max) Out: carShare: 31.94 (min), 48.61 (max) Out: taxi: 31.94 (min),
        //         48.61 (max) Out: privateBus: 31.94 (min), 48.61 (max) Out: busUrban: 31.94 (min),
        //         48.61 (max) Out: busIntercity: 31.94 (min), 48.61 (max)
        public SpeedProfil SpeedOnTrunkRoads { get; set; }

        //
        //     Total dimensional weight.
        //
        //     Remarks:
        //         The weight of a vehicle can affect the type of road that can be traversed and
        //         toll roads avoidance options. Default value is 0. Convection label: TotalWeight.
        //         Unit: Kilograms.
        public System.Nullable<int> TotalWeight { get; set; }

        //
        //     Width of the vehicle.
        //
        //     Remarks:
        //         The width of the vehicle can affect the type of road that can be traversed.
        //         Default value is 0. Convection label: Width. Unit: Centimeters.
        public System.Nullable<int> Width { get; set; }

        //
        //     Height of the vehicle.
        //
        //     Remarks:
        //         The height of the vehicle can affect the type of road that can be traversed.
        //         Default value is 0. Convection label: Height. Unit: Centimeters.
        public System.Nullable<int> Height { get; set; }

        //
        //     Length of the vehicle.
        //
        //     Remarks:
        //         The length of the vehicle can affect the type of road that can be traversed
        //         and length of the permissible route. Default value is 0. Convection label: Length.
        //         Unit: Centimeters.
        public System.Nullable<int> Length { get; set; }

        //
        //     Vehicle weigth.
        //
        //     Remarks:
        //         The weight of the vehicle load can affect the type of road that can be traversed
        //         and toll roads avoidance options. Default value is 0. Convection label: LoadWeight.
        //         Unit: Kilograms.
        public System.Nullable<int> LoadWeight { get; set; }

        /// <summary>
        /// Nullable, so null means the trailer weight was not supplied, which is distinct from an
        /// explicit 0.
        /// </summary>
        public System.Nullable<int> TrailerWeight { get; set; }

        /// <summary>
        /// Nullable like the other weights, so null leaves the axle weight unspecified instead of
        /// sending 0.
        /// </summary>
        public System.Nullable<int> AxleWeight { get; set; }

        //
        //     The weight of the vehicle when it is empty.
        //
        //     Remarks:
        //         The empty weight of the vehicle can affect the type of road that can be traversed
        //         and toll roads avoidance options. Convection label: EmptyWeight.
        public System.Nullable<int> EmptyWeight { get; set; }

        //
        //     The number of axles of the vehicle.
        //
        //     Remarks:
        //         The number of vehicle axles can be limited on some toll roads. Default value
        //         is 0. Convection label: NumberOfAxles.
        public System.Nullable<int> NumberOfAxles { get; set; }

        //
        //     The height above the front axle of the vehicle
        //
        //     Remarks:
        //         The height above the front axle of the vehicle. Unit: Centimeters.
        public System.Nullable<int> HeightAboveFrontAxle { get; set; }

        //
        //     Vehicle emission technology
        //
        //     Remarks:
        //         The emission technology of the vehicle affects the possibility to used on some
        //         roads. The technology EGR (Exhaust Gas Recirculation) is for a vehicle lower
        //         than Euro 5 (Light vehicle) and Euro 6 (Heavy vehicles) which does not have
        //         SCR technology, for SCR (Selective Catalytic Reduction) are having exhaust class
        //         Euro 6/6c for light vehicles and Euro 6/6c VI for heavy vehicles which are having
        //         SCR technology. If emission technology and emission class are entered for a
        //         vehicle, both needs to be logically correct.
        public eEmissionTechnology? EmissionTechnology { get; set; }

        //
        //     Vehicle emissio class
        //
        //     Remarks:
        //         The vehicle emission class is defined based on what extent the vehicle data
        //         is affected on some roads. If both the vehicle emission technology and emission
        //         class are entered for a vehicle, both needs to be logically correct. If resulting
        //         path has any portion of the vehicle type restricted road, an additional section
        //         with Emission restricted is added. Vehicle emission class should be part of
        //         Rule 3 Emission Classification: Amendments by 125/2010. Reference - https://www.unece.org/fileadmin/DAM/trans/main/wp29/wp29regs/2009/R049r04e.pdf.
        public System.Nullable<int> EmissionClass { get; set; }

        //
        //     Vehicle fuel type
        //
        //     Remarks:
        //         Fuel type can affect the type of roads which can be traversed. If EmissionLabelling
        //         is not set, by default Euromot label 217/2015 is considered if it available
        //         for the requested region/country/fuel. If fuel type is not available in any
        //         of the given norms then calculation will work by setting default assumption.
        public eFuelType? FuelType { get; set; }

        //
        //     Bio-fuel ration
        //
        //     Remarks:
        //         The percentage of fuel which is derived from biological material. Value in percentage.
        //         Default value is 0.
        public System.Nullable<int> BioFuelRation { get; set; }

        //
        //     Cylinder capacity
        //
        //     Remarks:
        //         The cylinder capacity of the vehicle shows the volume swept by all the vehicle
        //         cylinders during a given time interval. Unit: Kubic Centimeters.
        public System.Nullable<int> CylinderCapacity { get; set; }

        //
        //     Average fuel consumption.
        //
        //     Remarks:
        //         The average fuel consumption of the vehicle. It affects the calculation of the
        //         realistic cost of the vehicle when roule is enhanced with the attribute returnCostInfo=true.
        //         Unit: Millilitres (per hundred kilometres).
        public System.Nullable<int> AverageFuelConsumption { get; set; }

        //
        //     Number of passengers using the same vehicle.
        //
        //     Remarks:
        //         Affects the calculation of the realistic cost of the vehicle when route is enhanced
        //         with the parameter returnCostInfo=true.
        public System.Nullable<int> NumberOfPassengers { get; set; }

        //
        //     A flag which if set to, particule filter type of the vehicle
        //
        //     Remarks:
        //         Which helps on calucation the fine particule emission.
        public System.Nullable<bool> ParticleFilterType { get; set; }
    }
}
