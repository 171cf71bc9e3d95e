/*
 * Identifiers for built-in images, as returned by IWorkflowImage.GetImageType. Values are explicit
 * and have gaps, so stored numbers stay stable only if no member is renumbered.
 */
using System.Xml.Serialization;

namespace TorreRix.Engine
{
    public enum EmbeddedMediasEnum
    {
        /// <summary>
        /// Aucun is -1 and 0 is BarcodeLarge, so an unset field of this type reads as BarcodeLarge,
        /// not Aucun.
        /// </summary>
        Aucun = -1,
        /// <summary>
        /// An XmlEnum name replaces the identifier in XML, so these members can be renamed in C# as
        /// long as their XmlEnum text stays the same. Members without an XmlEnum are written by
        /// their identifier.
        /// </summary>
        [XmlEnum("CodeABarres")]
        BarcodeLarge = 0,
        [XmlEnum("Colis")]
        PackageLarge = 1,
        [XmlEnum("NomFichierPng")]
        CustomImage = 2,
        [XmlEnum("PhotoChauffeur")]
        DriverPhoto = 3,
        DataSource = 4,
        BarcodeLogo = 5,
        Gps = 6,
        [XmlEnum("Anomalie")]
        Anomaly = 10,
        PackageAdd = 11,
        CommentWarn = 12,
        Package = 13,
        ScanRequired = 14,
        Delete = 15,
        Cancel = 16,
        Error = 17,
        /// <summary>
        /// No members exist for 7 to 9, 18, 20, 22, 24 or 44, so casting such a number yields a
        /// value with no name.
        /// </summary>
        Home = 19,
        Ok = 21,
        Refresh = 23,
        Line = 25,
        MissionStateB = 26,
        MissionStateC = 27,
        MissionStateE = 28,
        MissionStateL = 29,
        [XmlEnum("Email")]
        Email = 30,
        Phone = 31,
        Upload = 32,
        [XmlEnum("Precedent")]
        Previous = 33,
        Photo = 34,
        Gallery = 35,
        Car = 36,
        Close = 37,
        Exit = 38,
        Clock = 39,
        Calendar = 40,
        Web = 41,
        Navigation = 42,
        ChatContactPhoto = 43,
        ChangeCar = 45,
        WashCar = 46,
        RefuelCar = 47,
        RepairCar = 48,
        AdditionalTime = 49,
        Syndicate = 50,
        Numberplate = 51,
        InstantMessaging = 52,
        Help = 53,
        FlagFrance = 54,
        FlagSpain = 55,
        FlagItaly = 56,
        FlagNetherlands = 57,
        FlagPoland = 58,
        FlagUnitedKingdom = 59,
        Document = 60,
        Truck = 61,
        List = 62,
        Trailer = 63,
        SmileyHappy = 64,
        Read = 65,
        Unread = 66,
        Prev = 67,
        Next = 68,
        Search = 69,
        TruckLoad = 70,
        TruckDeliver = 71,
        Attachment = 72,
        Receipt = 73,
        Edit = 74,
        Account = 75,
        Up = 76,
        Down = 77,
        UpAndDown = 78,
        Add = 79,
        Save = 80,
        Suppress = 81,
        Kilogramme = 82,
        Packages = 83,
        Flag = 84,
        Plus = 85,
        Star = 86,
        Star_off = 87,
        Burger = 88,
        Clear = 89,
        QRCode = 90,
        RemoteScanner = 91,
        DispatchMobile = 92,
        Notification = 93
    }   
}
