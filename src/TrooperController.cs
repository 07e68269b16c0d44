/// <summary>
/// Infantry enemy. Bullets that hit it emit no explosion burst.
/// </summary>
public class TrooperController : EnemyBaseController
{
}
