/*
 * Loads the shipped data tables through the shared AppData instance and checks that parsed columns
 * land in the model, project and clerk rows. The assembly attribute turns off parallel test runs
 * for every test class, because they all share these singletons.
 */
using data_kasa;
using main;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DataTablesTests
{
    [Fact]
    public void ShippedTablesLoadIntoTheirRows()
    {
        AppData apdat = AppData.GetInstance();
        // LoadData fills every table read below, and the indexes used here depend on the rows in
        // the shipped files.
        apdat.LoadData();

        ChipModel shop = apdat.chipModels_K_[12];
        Assert.Equal(new[] { 7, 8 }, shop.like_floor);            // "3,4"
        Assert.Equal(new[] { 3 }, apdat.chipModels_K_[30].like_floor);   // "B2"
        Assert.Equal(10 + 5 * 3, shop.GetNumNextLvUp(3));
        Assert.Equal(150, shop.GetLvUpBonus(9));                   // capped
        ApartProject2 project = (ApartProject2)apdat.apart_area[0].task_data.ElementAt(0);
        Assert.Empty(project.term_tenantId_);                      // empty column, empty list
        Assert.True(((ApartProject2)apdat.apart_area[0].task_data.ElementAt(2)).Check(ApartProject2.FLAG_PLEASE));
        Assert.True(apdat.clerk[0].Check(Clerk.FLAG_INIT));        // the flag column reaches Check
    }
}
