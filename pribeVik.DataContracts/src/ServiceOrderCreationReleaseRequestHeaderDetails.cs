/*
 * Holds the order header for a creation or release request: service centre, order number, model,
 * manufacturer, customer, work site, job group, unit, technician and a segment assignment setting,
 * plus one nested segment. Unit, model, manufacturer, model with manufacturer, work site address
 * and technician appear both here and on the nested segment; each level keeps its own copy and
 * nothing in these types keeps them in step, so callers must set both when they have to match.
 */
using System;
using System.Runtime.Serialization;

[Serializable(), DataContract]
public class ServiceOrderCreationReleaseRequestHeaderDetails
{
    private System.String serviceCentreField;
    private System.String orderNoField;
    private System.String modelCodeField;
    private System.String manufacturerField;
    /// <summary>
    /// ModelWithManf is its own stored value, not computed from ModelCode and Manufacturer, so
    /// changing either of those leaves it as it was.
    /// </summary>
    private System.String modelWithManfField;
    private System.String customerField;
    private System.String workSiteAddressField;
    private System.String jobGroupField;
    private System.String unitNoField;
    private System.String technicianField;
    /// <summary>
    /// AssignSegmentFromErp is stored as a string rather than a bool, so any text is accepted and
    /// passed on as is.
    /// </summary>
    private System.String assignSegmentFromErpField;
    private ServiceOrderCreationReleaseRequestHeaderDetailsSegmentDetails segmentDetailsField;

    public System.String ServiceCentre
    {
        get
        {
            return this.serviceCentreField;
        }
        set
        {
            this.serviceCentreField = value;
        }
    }

    public System.String OrderNo
    {
        get
        {
            return this.orderNoField;
        }
        set
        {
            this.orderNoField = value;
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

    public System.String Customer
    {
        get
        {
            return this.customerField;
        }
        set
        {
            this.customerField = value;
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

    public System.String JobGroup
    {
        get
        {
            return this.jobGroupField;
        }
        set
        {
            this.jobGroupField = value;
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

    public System.String AssignSegmentFromErp
    {
        get
        {
            return this.assignSegmentFromErpField;
        }
        set
        {
            this.assignSegmentFromErpField = value;
        }
    }

    /// <summary>
    /// Only one segment can be sent per header; this property returns null until a segment object
    /// is assigned.
    /// </summary>
    public ServiceOrderCreationReleaseRequestHeaderDetailsSegmentDetails SegmentDetails
    {
        get
        {
            return this.segmentDetailsField;
        }
        set
        {
            this.segmentDetailsField = value;
        }
    }
}
