/*
 * Pairs an integer id with a LinehaulTransportStatus value; both properties simply read and write
 * their fields.
 */
namespace TorreRix.Engine.API.DispatchMobile
{
    public class Linehaul
    {
        private int id;
        private LinehaulTransportStatus status;

        public int Id { get => id; set => id = value; }

        public LinehaulTransportStatus Status { get => status; set => status = value; }
    }
}
