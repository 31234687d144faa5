/*
 * Carries the input for changing a service order: company, source, calling user and three language
 * settings at the top level, with the order-level values nested in an OrderDetails object. Each
 * public property simply returns or stores its private backing member, with no checks, so null or
 * empty strings are kept exactly as given.
 */
using System;
using System.Runtime.Serialization;

[Serializable(), DataContract]

public class ChangeServiceOrderRequest
{
    private System.String companyNoField;

    private System.String sourceField;

    private System.String applicationUserField;

    private System.String languageField;
    private System.String dataLangField;
    private System.String sysLangField;

    /// <summary>
    /// Unlike the other backing members this one is a private property rather than a field; the
    /// public OrderDetails property reads and writes it, and it stays null until a value is
    /// assigned.
    /// </summary>
    private OrderDetails orderDetailsField { get; set; }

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

    public OrderDetails OrderDetails
    {
        get
        {
            return this.orderDetailsField;
        }
        set
        {
            this.orderDetailsField = value;
        }
    }
}
