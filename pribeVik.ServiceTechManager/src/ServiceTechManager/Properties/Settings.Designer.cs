namespace pribeVik.ServiceTechManager.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8081/c4ws/services/ESTServiceOrder/eST_Default")]
        public string pribeVik_ServiceTechManager_ServiceOrderService_ESTServiceOrderService
        {
            get
            {
                return ((string)(this["pribeVik_ServiceTechManager_ServiceOrderService_ESTServiceOrderService"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8081/c4ws/services/EFPServiceHistory/eST_Default")]
        public string pribeVik_ServiceTechManager_ServiceHistory_EFPServiceHistoryService
        {
            get
            {
                return ((string)(this["pribeVik_ServiceTechManager_ServiceHistory_EFPServiceHistoryService"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8081/c4ws/services/EPSAddresses/eST_Default")]
        public string pribeVik_ServiceTechManager_EPSAddressesService_EPSAddressesService
        {
            get
            {
                return ((string)(this["pribeVik_ServiceTechManager_EPSAddressesService_EPSAddressesService"]));
            }
        }
    }
}
