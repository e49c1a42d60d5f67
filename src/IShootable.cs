/// <summary>
/// Anything a shot or a missile can damage.
/// </summary>
public interface IShootable
{
    void Hit(int damage);
}
