<%@ WebService Class="import_rpu.Service1" %>
