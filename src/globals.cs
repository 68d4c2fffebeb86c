using System;

[Serializable]
public enum DangerType {
    Hole, // cade nel buco
    Slope, // muore sotto la slavina
    Curve, // incidente ferroviario
    Generico, // always death
}

[Serializable]
public enum PickupType {
   Health,
   Coin,
}

[Serializable]
public enum Worlds {
    South,
    West,
    North,
    East,
    oSpace,
    Tutorial,
}
