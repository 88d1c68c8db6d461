namespace RuneWar.Target {}
