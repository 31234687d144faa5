/*
 * Describes a request to create or release a service order: company, source, action, calling user
 * and three language values at the top level, with order header data in a nested header details
 * object. Each property simply returns or stores its private field, so unset strings stay null and
 * no value is checked here.
 */
using System;
using System.Runtime.Serialization;

[Serializable(), DataContract]

public class ServiceOrderCreationReleaseRequest
{
    private System.String companyNoField;

    private System.String sourceField;

    private System.String actionField;

    private System.String applicationUserField;

    private System.String languageField;

    private System.String dataLangField;

    private System.String sysLangField;

    private ServiceOrderCreationReleaseRequestHeaderDetails headerDetailsField;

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

    /// <summary>
    /// Action is free text; nothing in this type limits it to a fixed set of values.
    /// </summary>
    public System.String Action
    {
        get
        {
            return this.actionField;
        }
        set
        {
            this.actionField = value;
        }
    }

    public System.String ApplicationUser
    {
        get
        {
            return this.applicationUserField;
        }
        set
        {
            this.applicationUserField = value;
        }
    }

    public System.String Language
    {
        get
        {
            return this.languageField;
        }
        set
        {
            this.languageField = value;
        }
    }

    public System.String DataLanguage
    {
        get
        {
            return this.dataLangField;
        }
        set
        {
            this.dataLangField = value;
        }
    }

    public System.String SysLanguage
    {
        get
        {
            return this.sysLangField;
        }
        set
        {
            this.sysLangField = value;
        }
    }

    /// <summary>
    /// The header holds a single segment details object, whereas the matching response type returns
    /// an array of segments, so a reply can list several segments for one request.
    /// </summary>
    public ServiceOrderCreationReleaseRequestHeaderDetails HeaderDetails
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
