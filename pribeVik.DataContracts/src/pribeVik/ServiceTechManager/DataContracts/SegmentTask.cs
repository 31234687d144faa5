/*
 * Pairs one ServiceOrder with one Task; it carries no serialization attributes.
 */
namespace pribeVik.ServiceTechManager.DataContracts
{
    public class SegmentTask
    {
        public ServiceOrder ServiceOrder { get; set; }

        public Task Task { get; set; }
    }
}
