/*
 * Chooses the LaborCalculation implementation for a company from its configured client name. Only
 * the name "default", in any letter case, is accepted; any other name throws.
 */
using System;
using pribeVik.Common.Core;
namespace pribeVik.LaborManager
{
    public class LaborFactory
    {
        public LaborCalculation createLaborCalculation(String companyName)
        {
            // The company must exist in CompanySettings, and ClientName is lowercased before the
            // comparison.
            if (ApplicationParameters.Instance.CompanySettings[companyName].ClientName.ToString().ToLower() == "default")
            {
                return new GenericLaborCalculatorAlgo();
            }
            else
            {
                throw new Exception("Client Name Not Set Exception");
            }
            
        }

    }
}
