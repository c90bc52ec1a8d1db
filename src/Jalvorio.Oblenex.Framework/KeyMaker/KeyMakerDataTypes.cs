namespace Jalvorio.Oblenex.KeyMaker {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AvilysWSHeader {
        
        private byte[] field1Field;
        
        private byte[] field2Field;
        
        private byte[] field3Field;
        
        private byte[] field4Field;
        
        private byte[] field5Field;
        
        private System.Xml.XmlAttribute[] anyAttrField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=0)]
        public byte[] Field1 {
            get {
                return this.field1Field;
            }
            set {
                this.field1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=1)]
        public byte[] Field2 {
            get {
                return this.field2Field;
            }
            set {
                this.field2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=2)]
        public byte[] Field3 {
            get {
                return this.field3Field;
            }
            set {
                this.field3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=3)]
        public byte[] Field4 {
            get {
                return this.field4Field;
            }
            set {
                this.field4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=4)]
        public byte[] Field5 {
            get {
                return this.field5Field;
            }
            set {
                this.field5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
    }
}

namespace Jalvorio.Oblenex.KeyMaker {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Data;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker")]
    public class priceinfo {
        
        private int productIdField;
        
        private string uniqueIdField;
        
        private string productNameField;
        
        private string productDescriptionField;
        
        private int itemIdField;
        
        private string currencyAbbrField;
        
        private decimal netPriceField;
        
        private decimal discountTotalField;
        
        private decimal taxTotalField;
        
        private bool isPromotionField;
        
        private System.DateTime validFromField;
        
        private System.DateTime validToField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int ProductId {
            get {
                return this.productIdField;
            }
            set {
                this.productIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string UniqueId {
            get {
                return this.uniqueIdField;
            }
            set {
                this.uniqueIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ProductName {
            get {
                return this.productNameField;
            }
            set {
                this.productNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string ProductDescription {
            get {
                return this.productDescriptionField;
            }
            set {
                this.productDescriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int ItemId {
            get {
                return this.itemIdField;
            }
            set {
                this.itemIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string CurrencyAbbr {
            get {
                return this.currencyAbbrField;
            }
            set {
                this.currencyAbbrField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public decimal NetPrice {
            get {
                return this.netPriceField;
            }
            set {
                this.netPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public decimal DiscountTotal {
            get {
                return this.discountTotalField;
            }
            set {
                this.discountTotalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public decimal TaxTotal {
            get {
                return this.taxTotalField;
            }
            set {
                this.taxTotalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public bool IsPromotion {
            get {
                return this.isPromotionField;
            }
            set {
                this.isPromotionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public System.DateTime ValidFrom {
            get {
                return this.validFromField;
            }
            set {
                this.validFromField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public System.DateTime ValidTo {
            get {
                return this.validToField;
            }
            set {
                this.validToField = value;
            }
        }
    }
}

namespace Jalvorio.Oblenex.KeyMaker {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Data;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker")]
    public class AvilysDbParam {
        
        private string parameterNameField;
        
        private AvilysDbType avilysDbTypeField;
        
        private object valueField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ParameterName {
            get {
                return this.parameterNameField;
            }
            set {
                this.parameterNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public AvilysDbType AvilysDbType {
            get {
                return this.avilysDbTypeField;
            }
            set {
                this.avilysDbTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public object Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}

namespace Jalvorio.Oblenex.KeyMaker {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Data;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker")]
    public class AvilysDataInitParams {
        
        private byte[] initDataField;
        
        private DataCommandType commandTypeField;
        
        private AvilysDbParam[] dataParamsField;
        
        private bool needNewIdField;
        
        private object newIdField;
        
        private int rowsAffectedField;
        
        private int resultLimitField;
        
        private bool useTransactionsField;
        
        private string clientTimeZoneIdField;
        
        private int userIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=0)]
        public byte[] InitData {
            get {
                return this.initDataField;
            }
            set {
                this.initDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public DataCommandType CommandType {
            get {
                return this.commandTypeField;
            }
            set {
                this.commandTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        public AvilysDbParam[] DataParams {
            get {
                return this.dataParamsField;
            }
            set {
                this.dataParamsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool NeedNewId {
            get {
                return this.needNewIdField;
            }
            set {
                this.needNewIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public object NewId {
            get {
                return this.newIdField;
            }
            set {
                this.newIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int RowsAffected {
            get {
                return this.rowsAffectedField;
            }
            set {
                this.rowsAffectedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int ResultLimit {
            get {
                return this.resultLimitField;
            }
            set {
                this.resultLimitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public bool UseTransactions {
            get {
                return this.useTransactionsField;
            }
            set {
                this.useTransactionsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string ClientTimeZoneId {
            get {
                return this.clientTimeZoneIdField;
            }
            set {
                this.clientTimeZoneIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public int UserId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
            }
        }
    }
}

namespace Jalvorio.Oblenex.KeyMaker {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Data;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker")]
    public class LicensedClientComputer {
        
        private int computerIdField;
        
        private string computerNameField;
        
        private string computerHWFingerprintField;
        
        private int generatedCountField;
        
        private int lastGeneratedByField;
        
        private System.DateTime lastGeneratedAtField;
        
        private string lastGeneratedFromIPField;
        
        private bool inActivatedField;
        
        private int inActivatedByField;
        
        private System.DateTime inActivatedAtField;

        private int licenseId = 0;
        
        private string inActivatedFromIPField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int ComputerId {
            get {
                return this.computerIdField;
            }
            set {
                this.computerIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ComputerName {
            get {
                return this.computerNameField;
            }
            set {
                this.computerNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ComputerHWFingerprint {
            get {
                return this.computerHWFingerprintField;
            }
            set {
                this.computerHWFingerprintField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int GeneratedCount {
            get {
                return this.generatedCountField;
            }
            set {
                this.generatedCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int LastGeneratedBy {
            get {
                return this.lastGeneratedByField;
            }
            set {
                this.lastGeneratedByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public System.DateTime LastGeneratedAt {
            get {
                return this.lastGeneratedAtField;
            }
            set {
                this.lastGeneratedAtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string LastGeneratedFromIP {
            get {
                return this.lastGeneratedFromIPField;
            }
            set {
                this.lastGeneratedFromIPField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public bool InActivated {
            get {
                return this.inActivatedField;
            }
            set {
                this.inActivatedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public int InActivatedBy {
            get {
                return this.inActivatedByField;
            }
            set {
                this.inActivatedByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public System.DateTime InActivatedAt {
            get {
                return this.inActivatedAtField;
            }
            set {
                this.inActivatedAtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string InActivatedFromIP {
            get {
                return this.inActivatedFromIPField;
            }
            set {
                this.inActivatedFromIPField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public int LicenseId {
            get {
                return this.licenseId;
            }
            set {
                this.licenseId = value;
            }
        }
    }
}

namespace Jalvorio.Oblenex.KeyMaker {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Data;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker")]
    public class ClientModuleLicenseStatus {
        
        private int clientPartneIdField;
        
        private System.Guid moduleGuidField;
        
        private string requestedHWFingerprintField;
        
        private string requestedComputerNameField;
        
        private int requestedUserIdField;
        
        private string requestedFromIPField;
        
        private bool generateIfAllowedField;
        
        private int maxLicenseCountField;
        
        private int currentLicenseCountField;
        
        private bool canGenerateField;
        
        private int computerIndexField;
        
        private LicensedClientComputer[] licensedComputersField;
        
        private byte[] generatedLicenseField;
        
        private string requestedUserNameField;
        
        private string requestedUserPassField;
        
        private string reactivationCodeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int ClientPartneId {
            get {
                return this.clientPartneIdField;
            }
            set {
                this.clientPartneIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.Guid ModuleGuid {
            get {
                return this.moduleGuidField;
            }
            set {
                this.moduleGuidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string RequestedHWFingerprint {
            get {
                return this.requestedHWFingerprintField;
            }
            set {
                this.requestedHWFingerprintField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string RequestedComputerName {
            get {
                return this.requestedComputerNameField;
            }
            set {
                this.requestedComputerNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int RequestedUserId {
            get {
                return this.requestedUserIdField;
            }
            set {
                this.requestedUserIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string RequestedFromIP {
            get {
                return this.requestedFromIPField;
            }
            set {
                this.requestedFromIPField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool GenerateIfAllowed {
            get {
                return this.generateIfAllowedField;
            }
            set {
                this.generateIfAllowedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int MaxLicenseCount {
            get {
                return this.maxLicenseCountField;
            }
            set {
                this.maxLicenseCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public int CurrentLicenseCount {
            get {
                return this.currentLicenseCountField;
            }
            set {
                this.currentLicenseCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public bool CanGenerate {
            get {
                return this.canGenerateField;
            }
            set {
                this.canGenerateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public int ComputerIndex {
            get {
                return this.computerIndexField;
            }
            set {
                this.computerIndexField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=11)]
        public LicensedClientComputer[] LicensedComputers {
            get {
                return this.licensedComputersField;
            }
            set {
                this.licensedComputersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=12)]
        public byte[] GeneratedLicense {
            get {
                return this.generatedLicenseField;
            }
            set {
                this.generatedLicenseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string RequestedUserName {
            get {
                return this.requestedUserNameField;
            }
            set {
                this.requestedUserNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string RequestedUserPass {
            get {
                return this.requestedUserPassField;
            }
            set {
                this.requestedUserPassField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string ReactivationCode {
            get {
                return this.reactivationCodeField;
            }
            set {
                this.reactivationCodeField = value;
            }
        }
    }
}

namespace Jalvorio.Oblenex.KeyMaker {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Data;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker")]
    public class ClientModuleMaintenance {
        
        private System.Guid moduleGuidField;
        
        private System.Nullable<System.DateTime> maintenanceUntilField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public System.Guid ModuleGuid {
            get {
                return this.moduleGuidField;
            }
            set {
                this.moduleGuidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public System.Nullable<System.DateTime> MaintenanceUntil {
            get {
                return this.maintenanceUntilField;
            }
            set {
                this.maintenanceUntilField = value;
            }
        }
    }
}

namespace Jalvorio.Oblenex.KeyMaker {
    
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLicenseInfo", WrapperNamespace="http://jalvorio.ro/webservices/KeyMaker", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetLicenseInfoRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker")]
        public Jalvorio.Oblenex.KeyMaker.AvilysWSHeader AvilysWSHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker", Order=0)]
        public Jalvorio.Oblenex.KeyMaker.AvilysDataInitParams initParams;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker", Order=1)]
        public Jalvorio.Oblenex.KeyMaker.ClientModuleLicenseStatus licenseStatus;
        
        public GetLicenseInfoRequest() {
        }
        
        public GetLicenseInfoRequest(Jalvorio.Oblenex.KeyMaker.AvilysWSHeader AvilysWSHeader, Jalvorio.Oblenex.KeyMaker.AvilysDataInitParams initParams, Jalvorio.Oblenex.KeyMaker.ClientModuleLicenseStatus licenseStatus) {
            this.AvilysWSHeader = AvilysWSHeader;
            this.initParams = initParams;
            this.licenseStatus = licenseStatus;
        }
    }
}

namespace Jalvorio.Oblenex.KeyMaker {
    
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLicenseInfoResponse", WrapperNamespace="http://jalvorio.ro/webservices/KeyMaker", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetLicenseInfoResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker")]
        public Jalvorio.Oblenex.KeyMaker.AvilysWSHeader AvilysWSHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker", Order=0)]
        public bool GetLicenseInfoResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker", Order=1)]
        public Jalvorio.Oblenex.KeyMaker.AvilysDataInitParams initParams;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker", Order=2)]
        public Jalvorio.Oblenex.KeyMaker.ClientModuleLicenseStatus licenseStatus;
        
        public GetLicenseInfoResponse() {
        }
        
        public GetLicenseInfoResponse(Jalvorio.Oblenex.KeyMaker.AvilysWSHeader AvilysWSHeader, bool GetLicenseInfoResult, Jalvorio.Oblenex.KeyMaker.AvilysDataInitParams initParams, Jalvorio.Oblenex.KeyMaker.ClientModuleLicenseStatus licenseStatus) {
            this.AvilysWSHeader = AvilysWSHeader;
            this.GetLicenseInfoResult = GetLicenseInfoResult;
            this.initParams = initParams;
            this.licenseStatus = licenseStatus;
        }
    }
}

namespace Jalvorio.Oblenex.KeyMaker {
    
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLicenseInfo_2_0", WrapperNamespace="http://jalvorio.ro/webservices/KeyMaker", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetLicenseInfo_2_0Request {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker")]
        public Jalvorio.Oblenex.KeyMaker.AvilysWSHeader AvilysWSHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker", Order=0)]
        public string language;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker", Order=1)]
        public Jalvorio.Oblenex.KeyMaker.ClientModuleLicenseStatus licenseStatus;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker", Order=2)]
        public Jalvorio.Oblenex.KeyMaker.AvilysWebStoreUserAccountStatus accountStatus;
        
        public GetLicenseInfo_2_0Request() {
        }
        
        public GetLicenseInfo_2_0Request(Jalvorio.Oblenex.KeyMaker.AvilysWSHeader AvilysWSHeader, string language, Jalvorio.Oblenex.KeyMaker.ClientModuleLicenseStatus licenseStatus, Jalvorio.Oblenex.KeyMaker.AvilysWebStoreUserAccountStatus accountStatus) {
            this.AvilysWSHeader = AvilysWSHeader;
            this.language = language;
            this.licenseStatus = licenseStatus;
            this.accountStatus = accountStatus;
        }
    }
}

namespace Jalvorio.Oblenex.KeyMaker {
    
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLicenseInfo_2_0Response", WrapperNamespace="http://jalvorio.ro/webservices/KeyMaker", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetLicenseInfo_2_0Response {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker")]
        public Jalvorio.Oblenex.KeyMaker.AvilysWSHeader AvilysWSHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker", Order=0)]
        public bool GetLicenseInfo_2_0Result;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker", Order=1)]
        public Jalvorio.Oblenex.KeyMaker.ClientModuleLicenseStatus licenseStatus;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker", Order=2)]
        public Jalvorio.Oblenex.KeyMaker.AvilysWebStoreUserAccountStatus accountStatus;
        
        public GetLicenseInfo_2_0Response() {
        }
        
        public GetLicenseInfo_2_0Response(Jalvorio.Oblenex.KeyMaker.AvilysWSHeader AvilysWSHeader, bool GetLicenseInfo_2_0Result, Jalvorio.Oblenex.KeyMaker.ClientModuleLicenseStatus licenseStatus, Jalvorio.Oblenex.KeyMaker.AvilysWebStoreUserAccountStatus accountStatus) {
            this.AvilysWSHeader = AvilysWSHeader;
            this.GetLicenseInfo_2_0Result = GetLicenseInfo_2_0Result;
            this.licenseStatus = licenseStatus;
            this.accountStatus = accountStatus;
        }
    }
}

namespace Jalvorio.Oblenex.KeyMaker {
    
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="InactivateLicense", WrapperNamespace="http://jalvorio.ro/webservices/KeyMaker", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class InactivateLicenseRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker")]
        public Jalvorio.Oblenex.KeyMaker.AvilysWSHeader AvilysWSHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker", Order=0)]
        public Jalvorio.Oblenex.KeyMaker.AvilysDataInitParams initParams;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker", Order=1)]
        public Jalvorio.Oblenex.KeyMaker.ClientModuleLicenseStatus licenseStatus;
        
        public InactivateLicenseRequest() {
        }
        
        public InactivateLicenseRequest(Jalvorio.Oblenex.KeyMaker.AvilysWSHeader AvilysWSHeader, Jalvorio.Oblenex.KeyMaker.AvilysDataInitParams initParams, Jalvorio.Oblenex.KeyMaker.ClientModuleLicenseStatus licenseStatus) {
            this.AvilysWSHeader = AvilysWSHeader;
            this.initParams = initParams;
            this.licenseStatus = licenseStatus;
        }
    }
}

namespace Jalvorio.Oblenex.KeyMaker {
    
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="InactivateLicenseResponse", WrapperNamespace="http://jalvorio.ro/webservices/KeyMaker", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class InactivateLicenseResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker")]
        public Jalvorio.Oblenex.KeyMaker.AvilysWSHeader AvilysWSHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker", Order=0)]
        public bool InactivateLicenseResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker", Order=1)]
        public Jalvorio.Oblenex.KeyMaker.AvilysDataInitParams initParams;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker", Order=2)]
        public Jalvorio.Oblenex.KeyMaker.ClientModuleLicenseStatus licenseStatus;
        
        public InactivateLicenseResponse() {
        }
        
        public InactivateLicenseResponse(Jalvorio.Oblenex.KeyMaker.AvilysWSHeader AvilysWSHeader, bool InactivateLicenseResult, Jalvorio.Oblenex.KeyMaker.AvilysDataInitParams initParams, Jalvorio.Oblenex.KeyMaker.ClientModuleLicenseStatus licenseStatus) {
            this.AvilysWSHeader = AvilysWSHeader;
            this.InactivateLicenseResult = InactivateLicenseResult;
            this.initParams = initParams;
            this.licenseStatus = licenseStatus;
        }
    }
}

namespace Jalvorio.Oblenex.KeyMaker {
    
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="InactivateLicense_2_0", WrapperNamespace="http://jalvorio.ro/webservices/KeyMaker", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class InactivateLicense_2_0Request {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker")]
        public Jalvorio.Oblenex.KeyMaker.AvilysWSHeader AvilysWSHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker", Order=0)]
        public string language;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker", Order=1)]
        public Jalvorio.Oblenex.KeyMaker.ClientModuleLicenseStatus licenseStatus;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker", Order=2)]
        public Jalvorio.Oblenex.KeyMaker.AvilysWebStoreUserAccountStatus accountStatus;
        
        public InactivateLicense_2_0Request() {
        }
        
        public InactivateLicense_2_0Request(Jalvorio.Oblenex.KeyMaker.AvilysWSHeader AvilysWSHeader, string language, Jalvorio.Oblenex.KeyMaker.ClientModuleLicenseStatus licenseStatus, Jalvorio.Oblenex.KeyMaker.AvilysWebStoreUserAccountStatus accountStatus) {
            this.AvilysWSHeader = AvilysWSHeader;
            this.language = language;
            this.licenseStatus = licenseStatus;
            this.accountStatus = accountStatus;
        }
    }
}

namespace Jalvorio.Oblenex.KeyMaker {
    
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="InactivateLicense_2_0Response", WrapperNamespace="http://jalvorio.ro/webservices/KeyMaker", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class InactivateLicense_2_0Response {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker")]
        public Jalvorio.Oblenex.KeyMaker.AvilysWSHeader AvilysWSHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker", Order=0)]
        public bool InactivateLicense_2_0Result;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker", Order=1)]
        public Jalvorio.Oblenex.KeyMaker.ClientModuleLicenseStatus licenseStatus;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker", Order=2)]
        public Jalvorio.Oblenex.KeyMaker.AvilysWebStoreUserAccountStatus accountStatus;
        
        public InactivateLicense_2_0Response() {
        }
        
        public InactivateLicense_2_0Response(Jalvorio.Oblenex.KeyMaker.AvilysWSHeader AvilysWSHeader, bool InactivateLicense_2_0Result, Jalvorio.Oblenex.KeyMaker.ClientModuleLicenseStatus licenseStatus, Jalvorio.Oblenex.KeyMaker.AvilysWebStoreUserAccountStatus accountStatus) {
            this.AvilysWSHeader = AvilysWSHeader;
            this.InactivateLicense_2_0Result = InactivateLicense_2_0Result;
            this.licenseStatus = licenseStatus;
            this.accountStatus = accountStatus;
        }
    }
}

namespace Jalvorio.Oblenex.KeyMaker {
    
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUpdateXML", WrapperNamespace="http://jalvorio.ro/webservices/KeyMaker", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetUpdateXMLRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker")]
        public Jalvorio.Oblenex.KeyMaker.AvilysWSHeader AvilysWSHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker", Order=0)]
        public Jalvorio.Oblenex.KeyMaker.AvilysDataInitParams initParams;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker", Order=1)]
        public string updateURL;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker", Order=2)]
        public string[] reqestedHWFingerprintList;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker", Order=3)]
        public string[] inactivatedModuleList;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker", Order=4)]
        public int PartnerId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker", Order=5)]
        public Jalvorio.Oblenex.KeyMaker.ClientModuleMaintenance[] clientModuleMaintenance;

        public GetUpdateXMLRequest() {
        }
        
        public GetUpdateXMLRequest(Jalvorio.Oblenex.KeyMaker.AvilysWSHeader AvilysWSHeader, Jalvorio.Oblenex.KeyMaker.AvilysDataInitParams initParams, string updateURL, string[] reqestedHWFingerprintList, string[] inactivatedModuleList, int PartnerId, Jalvorio.Oblenex.KeyMaker.ClientModuleMaintenance[] clientModuleMaintenance) {
            this.AvilysWSHeader = AvilysWSHeader;
            this.initParams = initParams;
            this.updateURL = updateURL;
            this.reqestedHWFingerprintList = reqestedHWFingerprintList;
            this.inactivatedModuleList = inactivatedModuleList;
            this.PartnerId = PartnerId;
            this.clientModuleMaintenance = clientModuleMaintenance;
        }
    }
}
