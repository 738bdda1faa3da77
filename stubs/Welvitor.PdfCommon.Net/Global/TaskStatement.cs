// Stand-in for the PDF engine the add-in drives (native, not in the tree).
/// <summary>Result of IConverter.Print.</summary>
public enum TaskStatement
{
    success = 0,
    success_delay_saving,
    success_overflow,
    success_pages_adjustment_failed,
    error_cannot_create_board,
    error_permission_denied,
    error_overflow,
    error_nothing_to_print,
    error_time_out,
    error_create_directory,
    error_create_font,
    error_save_a,
    error_save_b,
    error_start_doc,
    error_start_page
}
