/*
 * Grid column positions; column_count comes last and equals the 11 columns before it.
 */
namespace Solver
{
    public enum eGridViewColumn
    {
        column_id,
        column_show,
        column_step,
        column_par,
        column_node,
        column_incr,
        column_iter,
        column_value,
        column_percent_force,
        column_is_full_load,
        column_unit,
        column_count
    }
}
