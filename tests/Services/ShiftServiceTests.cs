/*
 * Checks that a manager can save a shift and a break within it, read both back with the same times
 * of today, and then delete the break and the shift. The shift's id returned by the save links
 * every later call.
 */
using System;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.OrganisationManager.Services;
using Xunit;

namespace Tests.Services
{
    /// <summary>The administration's shifts and breaks: saved, read back as today's times (as the popups compare them) and deleted.</summary>
    [Collection("Services")]
    public class ShiftServiceTests : IDisposable
    {
        private readonly Employee manager;

        public ShiftServiceTests(ServicesHost host)
        {
            // xUnit builds a new instance for each test, so each test signs in here, and Dispose
            // signs the same user out again.
            manager = new AuthenticationService().Authenticate("MGR01", "Manager#2024", "100", "SC01", "Web", DateTime.UtcNow, false, "quicklms", "Web", "");
        }

        [Fact]
        public void AShiftAndItsBreakAreSavedReadWithTodaysTimesAndDeleted()
        {
            ShiftService shifts = new ShiftService();
            BreakService breaks = new BreakService();
            DateTime today = DateTime.Today;
            // SaveShift returns the new shift's id, which the reads, the break and the deletes
            // below all use.
            int shiftId = shifts.SaveShift(manager.AccessToken, new Shift("SC01") { ShiftName = "Day", ShiftStart = today.AddHours(6), ShiftEnd = today.AddHours(14), ServiceCentername = "SC01" }, manager);

            Shift saved = shifts.GetShiftByID(manager.AccessToken, shiftId, "SC01", manager);
            Assert.Equal(today.AddHours(6), saved.ShiftStart);
            Assert.Equal(today.AddHours(14), saved.ShiftEnd);

            // BreakEnd at 10.25 hours is 10:15, so the 15-minute BreakDuration matches the span
            // from 10:00.
            breaks.SaveBreak(manager.AccessToken, new Break { ShiftID = shiftId, BreakName = "Coffee", BreakStart = today.AddHours(10), BreakEnd = today.AddHours(10.25), BreakTyp = 1, BreakDuration = 15 }, manager);
            // Assert.Single fails unless the shift has exactly one break, and returns that break
            // so its id can be used for the delete.
            Break coffee = Assert.Single(breaks.GetAllBreaks(manager.AccessToken, shiftId, manager));
            Assert.Equal(today.AddHours(10), coffee.BreakStart);
            Assert.Equal(today.AddHours(10.25), coffee.BreakEnd);

            Assert.True(breaks.DeleteBreak(manager.AccessToken, "MGR01", shiftId, coffee.BreakID));
            // The null-coalescing also accepts GetAllBreaks returning null rather than an empty
            // array once no breaks remain.
            Assert.Empty(breaks.GetAllBreaks(manager.AccessToken, shiftId, manager) ?? new Break[0]);
            Assert.True(shifts.DeleteShift(manager.AccessToken, "MGR01", shiftId));
            Assert.DoesNotContain(shifts.GetShifts(manager.AccessToken, "SC01", manager), shift => shift.ShiftID == shiftId);
        }

        public void Dispose()
        {
            // Ends the session opened in the constructor, with the same user, site and channel
            // arguments.
            new AuthenticationService().Logout("MGR01", "100", "SC01", "Web");
        }
    }
}
