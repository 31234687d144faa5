// Stand-in for MELNELIN.KeyVaultDLL.KeyVaultInfo of the maker's key-vault library (not available):
// one key-vault configuration record as it is stored (URL, client id, secret and tenant id
// encrypted with CommonCls). Written from its callers; only the members they call.
namespace MELNELIN.KeyVaultDLL
{
    public class KeyVaultInfo
    {
        public string KeyVaultURL { get; set; }

        public string ClientID { get; set; }

        public string ClientSecret { get; set; }

        public string TenantID { get; set; }

        public bool IsActive { get; set; }
    }
}
