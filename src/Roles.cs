// Roles (read by nameof in the [Authorize(Roles = ...)] attributes) is the proto enum of users.role.
global using Roles = SOLRITRA.GrpcService.AccountRoleModel;
