/*
 * Compares MtrlItem objects by fxmtrlid alone, so hash sets or Distinct treat items with the same
 * id as one.
 */
namespace DirectService.Server.Com.Models
{
    using System.Collections.Generic;
    public class MtrlItemCompare : IEqualityComparer<MtrlItem>
    {
        public bool Equals(MtrlItem x, MtrlItem y)
        {
            // Two items whose fxmtrlid are both null also count as equal.
            return x.fxmtrlid == y.fxmtrlid;
        }

        public int GetHashCode(MtrlItem obj)
        {
            return obj.fxmtrlid.GetHashCode();
        }
    }
}
