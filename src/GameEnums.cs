/*
 * Shared enumerations for animation, attack, item effect, melee, camera and hit-box settings;
 * vHitBoxType is a flag set, so Damage | Recoil gives 3.
 */
using System;

public enum AnimationType
{
	Humanoid = 0,
	Generic = 1,
}

public enum AttackType
{
	Unarmed = 0,
	MeleeWeapon = 1,
}

public enum ItemEffect
{
	Pulsing = 0,
	Fade = 1,
	None = 2,
}

public enum MeleeType
{
	OnlyDefense = 0,
	OnlyAttack = 1,
	AttackAndDefense = 2,
}

public enum TPCameraMode
{
	FreeDirectional = 0,
	FixedAngle = 1,
	FixedPoint = 2,
}

[Flags]
public enum vHitBoxType
{
	Damage = 1,
	Recoil = 2,
}
