/*
 * Describes the single segment sent with a service order creation or release request: segment and
 * unit numbers, model and manufacturer, work site, job code with its unique ID, technician and
 * service type. All ten values are strings held in private fields behind plain properties, with no
 * parsing or validation, so empty, null or non-numeric values pass through untouched.
 */
using System;
using System.Runtime.Serialization;

[Serializable(), DataContract]
public class ServiceOrderCreationReleaseRequestHeaderDetailsSegmentDetails
{
    private System.String segmentNoField;
    private System.String unitNoField;
    private System.String modelCodeField;
    private System.String manufacturerField;
    /// <summary>
    /// As on the header, ModelWithManf is stored independently of ModelCode and Manufacturer and is
    /// not recalculated when they change.
    /// </summary>
    private System.String modelWithManfField;
    private System.String workSiteAddressField;
    /// <summary>
    /// JobCode and JobCodeUniqueID are separate values; setting one neither derives nor updates the
    /// other.
    /// </summary>
    private System.String jobCodeField;
    private System.String jobCodeUniqueIDField;
    private System.String technicianField;
    private System.String serviceTypeField;

    /// <summary>
    /// SegmentNo is text, so a value such as "010" keeps its leading zero, unlike the byte Segment
    /// on the assignment response.
    /// </summary>
    public System.String SegmentNo
    {
        get
        {
            return this.segmentNoField;
        }
        set
        {
            this.segmentNoField = value;
        }
    }

    public System.String UnitNo
    {
        get
        {
            return this.unitNoField;
        }
        set
        {
            this.unitNoField = value;
        }
    }

    public System.String ModelCode
    {
        get
        {
            return this.modelCodeField;
        }
        set
        {
            this.modelCodeField = value;
        }
    }

    public System.String Manufacturer
    {
        get
        {
            return this.manufacturerField;
        }
        set
        {
            this.manufacturerField = value;
        }
    }

    public System.String ModelWithManf
    {
        get
        {
            return this.modelWithManfField;
        }
        set
        {
            this.modelWithManfField = value;
        }
    }

    public System.String WorkSiteAddress
    {
        get
        {
            return this.workSiteAddressField;
        }
        set
        {
            this.workSiteAddressField = value;
        }
    }

    public System.String JobCode
    {
        get
        {
            return this.jobCodeField;
        }
        set
        {
            this.jobCodeField = value;
        }
    }

    public System.String JobCodeUniqueID
    {
        get
        {
            return this.jobCodeUniqueIDField;
        }
        set
        {
            this.jobCodeUniqueIDField = value;
        }
    }

    public System.String Technician
    {
        get
        {
            return this.technicianField;
        }
        set
        {
            this.technicianField = value;
        }
    }

    public System.String ServiceType
    {
        get
        {
            return this.serviceTypeField;
        }
        set
        {
            this.serviceTypeField = value;
        }
    }
}
