/*
 * Opaque fixed-size value types marked as native C++ classes. Each reserves the byte count given
 * in its StructLayout Size and exposes nothing, so managed code can only hold, copy or pass the
 * block by address. Two field patterns are used: a long field with UnsafeValueType, or an int
 * field without it. The field type sets the block's alignment, and several names share a size but
 * differ in that pattern.
 */
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

/// <summary>
/// Size 33 with a long field: the block is aligned as a long, though 33 is not a multiple of 8.
/// UnsafeValueType marks it as an unsafe buffer, which the runtime treats as needing stack overrun
/// protection.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 33)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock33
{
	/// <summary>
	/// The field is private and the struct declares no members, so managed code never reads it. Its
	/// long type sets the alignment, and it covers only the first 8 of the 33 bytes.
	/// </summary>
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 35)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock35
{
	private long data;
}
/// <summary>
/// NativeBlock36Primary and NativeBlock36Secondary both reserve 36 bytes. This one is aligned as a
/// long and marked UnsafeValueType; the other is aligned as an int and unmarked, so they are
/// separate layouts despite equal size.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 36)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock36Primary
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 37)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock37
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 38)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock38
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 39)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock39
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock40
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 41)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock41
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 42)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock42
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 43)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock43
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 44)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock44Primary
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 45)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock45
{
	private long data;
}
/// <summary>
/// Size 19 sits outside the 33 to 91 run of this group but follows the same long-field,
/// UnsafeValueType pattern.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 19)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock19
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 46)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock46
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 47)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock47
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 48)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock48
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 49)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock49
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 50)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock50
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 51)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock51
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 52)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock52Primary
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 53)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock53
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 54)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock54
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 55)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock55
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 56)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock56
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 57)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock57
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 58)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock58
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 59)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock59
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 60)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock60Primary
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 61)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock61
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 62)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock62
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 63)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock63
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 64)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock64
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 65)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock65
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 66)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock66
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 67)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock67
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 68)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock68
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 69)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock69
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 70)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock70
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 71)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock71
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock72
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 73)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock73
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 22)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock22
{
	private long data;
}
/// <summary>
/// Size 76 is declared twice: here with a long field and UnsafeValueType, and as
/// NativeBlock76Secondary with an int field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 76)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock76Primary
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 77)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock77
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 80)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock80
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 81)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock81
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 85)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock85
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 88)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock88
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 91)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock91
{
	private long data;
}
/// <summary>
/// From here the blocks use an int field and no UnsafeValueType, so they have int alignment and no
/// overrun marking. Every size in this group, 12 through 84, is a multiple of 4.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 20)]
[NativeCppClass]
internal struct NativeBlock20Primary
{
	/// <summary>
	/// As above, the private field only sets alignment; here it covers the first 4 of 20 bytes.
	/// </summary>
	private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 28)]
[NativeCppClass]
internal struct NativeBlock28Primary
{
	private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
internal struct NativeBlock36Secondary
{
	private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 44)]
[NativeCppClass]
internal struct NativeBlock44Secondary
{
	private int data;
}
/// <summary>
/// Same size, field and attributes as NativeBlock20Primary, so the two have identical layout and
/// differ only as types. NativeBlock28Secondary, NativeBlock36Tertiary and NativeBlock44Tertiary
/// likewise match NativeBlock28Primary, NativeBlock36Secondary and NativeBlock44Secondary.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 20)]
[NativeCppClass]
internal struct NativeBlock20Secondary
{
	private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 28)]
[NativeCppClass]
internal struct NativeBlock28Secondary
{
	private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
internal struct NativeBlock36Tertiary
{
	private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 44)]
[NativeCppClass]
internal struct NativeBlock44Tertiary
{
	private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 52)]
[NativeCppClass]
internal struct NativeBlock52Secondary
{
	private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 60)]
[NativeCppClass]
internal struct NativeBlock60Secondary
{
	private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 76)]
[NativeCppClass]
internal struct NativeBlock76Secondary
{
	private int data;
}
/// <summary>
/// NativeBlock12 is the smallest block declared: 12 bytes, so its int field covers a third of it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 12)]
[NativeCppClass]
internal struct NativeBlock12
{
	private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 84)]
[NativeCppClass]
internal struct NativeBlock84
{
	private int data;
}
/// <summary>
/// The DesignCheck blocks return to a long field but carry no UnsafeValueType; their sizes are 32,
/// 40, 16, 40 and 40 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct DesignCheckSimpleWrapperEC23
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct DesignCheckWrapperAASHTO
{
	private long data;
}
/// <summary>
/// DesignCheckWrapperBase is the smallest of them at 16 bytes, twice the size of its long field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct DesignCheckWrapperBase
{
	private long data;
}
/// <summary>
/// DesignCheckWrapperAASHTO, DesignCheckWrapperEC and DesignCheckWrapperEC23 all reserve 40 bytes
/// with the same field, so they are layout-identical. NativeBlock40 has the same size but adds
/// UnsafeValueType.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct DesignCheckWrapperEC
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct DesignCheckWrapperEC23
{
	private long data;
}
/// <summary>
/// DocumentProviderAASHTO matches NativeBlock88 in size, field and UnsafeValueType, unlike the
/// DesignCheck blocks above it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 88)]
[NativeCppClass]
[UnsafeValueType]
internal struct DocumentProviderAASHTO
{
	private long data;
}
