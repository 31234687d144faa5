/*
 * Carries a segment completion request: company, source, calling user, data and system languages,
 * and a HeaderDetails object naming the order and one segment with its action. It has no top-level
 * Language or Action property; the action travels inside the segment details.
 */
using System;
using System.Runtime.Serialization;

[Serializable(), DataContract]

public class ServiceOrderSegmentCompletionRequest
{
    private System.String companyNoField;

    private System.String sourceField;

    /// <summary>
    /// These backing fields start with a capital letter, unlike the other request types;
    /// field-based serialization enabled by the Serializable attribute uses field names, so
    /// renaming them changes that serialized form.
    /// </summary>
    private System.String AppUserField;

    private System.String DataLangField;
    private System.String SysLangField;

    private HeaderDetails headerDetailsField;

    public System.String CompanyNo
    {
        get
        {
            return this.companyNoField;
        }
        set
        {
            this.companyNoField = value;
        }
    }

    public System.String Source
    {
        get
        {
            return this.sourceField;
        }
        set
        {
            this.sourceField = value;
        }
    }

    public System.String ApplicationUser
    {
        get
        {
            return this.AppUserField;
        }
        set
        {
            this.AppUserField= value;
        }
    }

    public System.String DataLanguage
    {
        get
        {
            return this.DataLangField;
        }
        set
        {
            this.DataLangField= value;
        }
    }

    public System.String SysLanguage
    {
        get
        {
            return this.SysLangField;
        }
        set
        {
            this.SysLangField = value;
        }
    }

    public HeaderDetails HeaderDetails
    {
        get
        {
            return this.headerDetailsField;
        }
        set
        {
            this.headerDetailsField = value;
        }
    }
}
