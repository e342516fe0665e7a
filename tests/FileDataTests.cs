/*
 * Checks FileData's date shifting: each update recomputes from the old date, and an undefined date
 * stays undefined.
 */
using System;
using Xunit;

namespace NorveMex.Tests
{
	public class FileDataTests
	{
		[Fact]
		public void ShiftsRestartFromTheOldDateAndMonthsClampBeforeDaysAreAdded()
		{
			FileData file = new FileData("a.jpg", new DateTime(2024, 1, 31, 12, 0, 0));
			file.UpdateNewOriginalDateTime(0, 1, 1, 0, 0, 0);
			// A second identical call gives the same result: 31 Jan plus one month clamps to 29
			// Feb 2024, then one day gives 1 Mar.
			file.UpdateNewOriginalDateTime(0, 1, 1, 0, 0, 0);

			Assert.Equal("2024:03:01  12:00:00", file.FormattedNewOriginalDateTime);
			Assert.Equal("2024:01:31  12:00:00", file.FormattedOldOriginalDateTime);
		}

		[Fact]
		public void AnUndefinedDateStaysUndefined()
		{
			// Only the date part marks the value as undefined, so 08:00 on 1 Jan 1800 still
			// counts.
			FileData file = new FileData("a.jpg", new DateTime(1800, 1, 1, 8, 0, 0));
			file.UpdateNewOriginalDateTime(1, 0, 0, 1, 0, 0);

			Assert.Equal(file.OldOriginalDateTime, file.NewOriginalDateTime);
			Assert.Equal("", file.FormattedNewOriginalDateTime);
		}
	}
}
