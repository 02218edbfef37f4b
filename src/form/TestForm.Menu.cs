namespace form
{
    public partial class TestForm
    {
        partial void OpenMainMenu()
        {
            Push(new SubForm(3));
        }
    }
}
