namespace form
{
    // The last index of PlayerData.player_income.
    public enum income_ { INPUT = 0, OUTPUT = 1 }
}
