namespace TORTETRA.OpenAPI
{
    //! \brief How unsaved edits of a project are handled when it is closed.
    /*! The values are those of the application's own choice (TEnvESAApp_SaveChanges), which they are cast to. */
    public enum SaveMode
    {
        SaveChangesNo = 0,      /*!< The project is closed without saving. */
        SaveChangesPrompt = 1,  /*!< The application asks the user. */
        SaveChangesSave = 2     /*!< The project is saved to its file first. */
    }
}
