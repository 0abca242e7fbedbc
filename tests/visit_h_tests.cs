using Xunit;
using VALBEZA;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class visit_h_tests
{
	[Fact]
	public void isNumeric_takes_a_number_and_refuses_text()
	{
		Site.Run(v =>
		{
			Assert.True(visit_h.isNumeric("42"));
			Assert.False(visit_h.isNumeric("abc"));
		});
	}
}
